/*
 * A friend record that extends TTPerson with a display name, a photo URL and a dictionary of
 * social identities keyed by the TTLoginType name. The JSON constructor fills these from the
 * server object, and the setter and getter below are the only paths that change or read the
 * dictionary.
 */
using System.Collections.Generic;
using LitJson;

public class TTFriend : TTPerson {
	
	public Dictionary<string, TTSocialComponent> SocialIdentities;
	
	#region Constructor
	public TTFriend() {
		SocialIdentities = new Dictionary<string, TTSocialComponent>();
	}
	
	/// <summary>
	/// _id, username and _socialIdentity are read with no presence check. The facebook entry is
	/// optional; when present, its name and id are read directly, while photoURL and username fall
	/// back to string.Empty.
	/// </summary>
	public TTFriend(string json){
		SocialIdentities = new Dictionary<string, TTSocialComponent>();
		JsonData data = JsonMapper.ToObject(json);
		ObjectID = (string) data["_id"];
		UserName = (string) data["username"];
		if(data["_socialIdentity"].Keys.Contains("facebook")){
			Name = (string) data["_socialIdentity"]["facebook"]["name"];
			PhotoURL = data["_socialIdentity"]["facebook"].Keys.Contains("photoURL") ? (string) data["_socialIdentity"]["facebook"]["photoURL"] : string.Empty;
			SetSocialNetworkData(TTLoginType.Facebook, (string) data["_socialIdentity"]["facebook"]["id"], data["_socialIdentity"]["facebook"].Keys.Contains("username") ? (string) data["_socialIdentity"]["facebook"]["username"] : string.Empty);
		}
	}
	#endregion
	
	#region Properties
	
	public string Name { get; set; }
	public string PhotoURL { get; set; }
	
	#endregion
	
	#region Getter/Setter
	/// <summary>
	/// A null or empty userId removes the identity instead. The entry is added first and then
	/// removed, so such a call leaves no entry for that network. Otherwise the existing component
	/// is overwritten in place.
	/// </summary>
	public void SetSocialNetworkData(TTLoginType type, string userId, string userName){
		string key = type.ToString();
		if(!SocialIdentities.ContainsKey(key)){
			SocialIdentities.Add(key, new TTSocialComponent());
		}
		if(userId == null || userId == string.Empty){
			SocialIdentities.Remove(type.ToString());
		} else {
			SocialIdentities[key].UserID = userId;
			SocialIdentities[key].UserName = userName;
		}
	}
	
	/// <summary>
	/// Returns null when no identity is stored for that network.
	/// </summary>
	public TTSocialComponent GetSocialNetworkData(TTLoginType type){
		string key = type.ToString();
		if(SocialIdentities.ContainsKey(key)){
				return SocialIdentities[key];
		}
		return null;
	}
	#endregion
	
	#region Overide STandard format
	public override string ToString ()
	{
		return string.Format("[TTFriend: Name={0}, PhotoURL={1}]", Name, PhotoURL);
	}
	#endregion
}
