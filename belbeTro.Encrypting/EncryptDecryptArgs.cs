using System;

namespace belbeTro.Encrypting
{
	/// <summary>
	/// A special version of EventArgs used for reporting encryption and decryption status.
	/// </summary>
	public class EncryptDecryptArgs : EventArgs
	{
		private float pc;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="percentComplete">percentage complete</param>
		public EncryptDecryptArgs(float percentComplete)
		{
			this.pc = percentComplete;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public EncryptDecryptArgs()
		{
			pc = 0;
		}

		/// <summary>
		/// Percent Complete
		/// </summary>
		public float PercentComplete
		{
			get
			{
				return this.pc;
			}
			set
			{
				pc = value;
			}
		}
	}
}
