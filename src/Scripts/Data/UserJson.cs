/*
 * A serializable user record, and a request wrapper that carries it inside the common JSON
 * response fields.
 */
using System;

namespace JALNEDOR.User
{
	[System.Serializable]
	public class UserDto
	{
		public int    Id;
		public string GenerateId;
		public string PublicId;
		public string GooglePlayGamesId;
		public string FacebookUserId;
		public string Language;
		public string Name;

		public DateTime InsertDateTime;
		public DateTime InsertDate;
		public DateTime UpdateDateTime;
		public DateTime UpdateDate;

		public string   AppVer;
		public string   Model;
	}


	[System.Serializable]
	public class UserJson : Json.JsonBase
	{
		public UserDto user;

		public UserJson(UserDto user)
		{
			this.user    = user;
			// The stored object is the caller's own reference, so the caller's Id is zeroed too.
			this.user.Id = 0;
		}
	}

}
