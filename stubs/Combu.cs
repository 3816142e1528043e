// Stand-in for the Combu account service (a sign-in service with its own server, not rebuilt):
// accounts live in memory for the run.
using System;
using System.Collections.Generic;

namespace Combu
{
	public class User
	{
		public string userName, password, email;

		// Registers this account; a taken or empty user name fails with an error text.
		public void Update(Action<bool, string> callback)
		{
			if (string.IsNullOrEmpty(userName)) callback(false, "User name is empty");
			else if (CombuManager.accounts.ContainsKey(userName)) callback(false, "User name already exists");
			else
			{
				CombuManager.accounts[userName] = this;
				callback(true, "");
			}
		}
	}

	public class Platform
	{
		// Succeeds only for a registered name with its password, and then sets the local user.
		public void Authenticate<T>(string userName, string password, Action<bool, string> callback) where T : User
		{
			if (CombuManager.accounts.TryGetValue(userName, out var user) && user.password == password)
			{
				CombuManager.localUser = user;
				callback(true, "");
			}
			else callback(false, "Invalid user name or password");
		}
	}

	public static class CombuManager
	{
		internal static readonly Dictionary<string, User> accounts = new Dictionary<string, User>();
		public static readonly Platform platform = new Platform();
		public static User localUser;
	}
}
