/*
 * Loads this device's UUID, key and registration state from injected providers, creating and
 * saving a new UUID or key when none can be read. The constructor is the only place that fills all
 * three; after it, CreateNewKey and SaveRegistrationState update the cached values and save them
 * through the same providers. Read failures are logged and tolerated, but failures while creating
 * or saving are not caught.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Normero.VendorCustomization;

namespace Normero.Utilities
{//ns

    public class DeviceIdentity
    {//cl

        private Guid uuid;
        private byte[] key;
        private RegistrationState registrationState;
        
        IUUIDProvider uuidProvider;
        IKeyProvider keyProvider;
        IRegistrationStateProvider registrationStateProvider;
        IModelNameProvider modelNameProvider;
        IIntelAppUp intelAppUp;

        /// <summary>
        /// A specific GUID that is handled exactly like having no UUID, so a device reporting it
        /// gets a newly created one.
        /// </summary>
        private readonly Guid badGUID = new Guid("9ce8432e-76b8-f689-cdcd-c30ecbd25d3d");

        //------------------------------------------------------------
        public IIntelAppUp IntelAppUp
        {// prop
            get { return this.intelAppUp; }
        }//prop

        //------------------------------------------------------------
        public Guid UUID
        {//prop
            get { return this.uuid; }
        }//prop

        //------------------------------------------------------------
        public byte[] Key
        {//prop
            get { return this.key; }
        }//prop

        //------------------------------------------------------------
        public RegistrationState RegistrationState
        {//prop
            get { return this.registrationState; }
        }//prop

        //------------------------------------------------------------
        public string ModelName
        {//prop
            get { return this.modelNameProvider.ModelName; }
        }//prop

        //------------------------------------------------------------
        public DeviceIdentity(IUUIDProvider uuidProvider, IKeyProvider keyProvider, IRegistrationStateProvider registrationStateProvider, IModelNameProvider modelNameProvider, IVendorLicense vendorLicense, IIntelAppUp intelAppUp)
        {//cl 

            this.uuidProvider = uuidProvider;
            this.keyProvider = keyProvider;
            this.registrationStateProvider = registrationStateProvider;
            this.modelNameProvider = modelNameProvider;
            this.intelAppUp = intelAppUp;

            // The UUID is read in its own try, so when its read throws, the key and registration
            // state are still read.
            try
            {
                this.uuid = uuidProvider.Retrieve();
            }
            catch (Exception ex)
            {
                Connect.Log(String.Format("DesktopIdentity.Constructor Exception (Okay, it may mean that a UUID needs to be made.): {0}", ex));
            }
            // The key and registration state share one try, so if the key read throws, the
            // registration state is not read and keeps its default value.
            try
            {
                this.key = keyProvider.Retrieve();
                this.registrationState = registrationStateProvider.Retrieve();
            }
            catch (Exception ex)
            {
                Connect.Log(String.Format("DesktopIdentity.Constructor Exception (Okay, it may mean that a UUID needs to be made.): {0}", ex));
            }

            // Runs after both reads, so a bad or missing UUID is regenerated whatever happened in
            // the key read.
            if (this.uuid == badGUID)
            {
                this.uuid = Guid.Empty;
            }

            if (this.uuid == Guid.Empty)
            {
                // The vendor license is used only here, when a UUID has to be created.
                this.uuid = uuidProvider.Create(vendorLicense);
                uuidProvider.Save(this.uuid);
            }

            if (this.key == null)
            {
                this.key = keyProvider.Create();
                keyProvider.Save(this.key);
            }
        }//cl


        // ------------------------------------------------------------
        public void CreateNewKey()
        {//method

            // After the new key is saved, the state goes back to Unknown and is saved, and the
            // registration message setting is reset as well.
            this.key = keyProvider.Create();
            keyProvider.Save(this.key);

            SaveRegistrationState(RegistrationState.Unknown);
            Settings.ResetRegistrationMessage();
        }//method


        // ------------------------------------------------------------
        public void SaveRegistrationState(RegistrationState registrationState)
        {//method

            // The cached state changes before Save runs, so if Save throws the cached value has
            // already changed.
            this.registrationState = registrationState;
            this.registrationStateProvider.Save(registrationState);
        }//method

    }//cl
}//ns
