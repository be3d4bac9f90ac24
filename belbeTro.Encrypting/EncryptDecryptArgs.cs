using System;

namespace belbeTro.Encrypting
{
	/// <summary>
	/// A special version of EventArgs used for reporting encryption and decryption status.
	/// </summary>
	public class EncryptDecryptArgs : EventArgs
	{
		/// <summary>
		/// Progress in percent, added up by the caller in steps from 0 toward 100; the setter lets
		/// one instance be reused for every update.
		/// </summary>
		private float percentComplete;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="percentComplete">percentage complete</param>
		public EncryptDecryptArgs(float percentComplete)
		{
			this.percentComplete = percentComplete;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public EncryptDecryptArgs()
		{
			percentComplete = 0;
		}

		/// <summary>
		/// Percent Complete
		/// </summary>
		public float PercentComplete
		{
			get
			{
				return this.percentComplete;
			}
			set
			{
				percentComplete = value;
			}
		}
	}
}
