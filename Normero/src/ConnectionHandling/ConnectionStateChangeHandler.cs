/*
 * Delegates for connection-state events, whose handlers return an object, and
 * registration-required events.
 */
using System;

namespace Normero.ConnectionHandling
{
	public delegate object ConnectionStateEventDelegate(object sender, ConnectionStateEventArgs e);

	public delegate void RegistrationRequiredEventDelegate(object sender, EventArgs e);
}
