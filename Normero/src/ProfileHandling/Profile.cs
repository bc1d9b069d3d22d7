/*
 * Holds a profile record's id, count, total and next values, with field-by-field copying,
 * resetting and a one-line text form.
 */
using System;

namespace Normero.ProfileHandling
{
	/// <summary>
	/// Information on a given user profile (or set)
	/// </summary>
	public class Profile 
	{
		public string id;
		public uint count;
		public uint total;
		public string next;

		public Profile Copy()
		{
			Profile d = new Profile();
			d.id = id;
			d.count = count;
			d.total = total;
			d.next = next;
			return(d);
		}

		public void Clear() {
			id = "";
			count = 0;
			total = 0;
			next = "";
		}

		/// <summary>
		/// Calls Clear so new profiles start with empty strings instead of null.
		/// </summary>
		public Profile() {
			this.Clear();
		}	

		public override string ToString()
		{
			return(String.Format("id: {0} count: {1} total: {2} next: {3}",
				this.id, this.count, this.total, this.next));
		}

	}
}
