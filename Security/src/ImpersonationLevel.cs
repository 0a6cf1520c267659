namespace Security
{
	/// <summary>
	/// The ImpersonationLevel enumaration can contain the values Identify and Impersonate and provides therefore information about what the client intends to do with the security context.
	/// </summary>
	public enum ImpersonationLevel
	{
		
		/// <summary>
		/// The ImpersonationLevel Identify identifies an impersonation in attestation of the caller's ID which has to be ensured by the calling method.
		/// </summary>
		Identify, 
		
		/// <summary>
		/// The ImpersonationLevel Impersonate provides an actual user's context.
		/// </summary>
		Impersonate 
	}
}
