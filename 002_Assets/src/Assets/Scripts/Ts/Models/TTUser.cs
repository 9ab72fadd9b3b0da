/*
 * Adds profile fields to TTFriend: email, gender, locale, location and a DateTime birthday. Its
 * ToString shows the inherited Name and PhotoURL but no ids or social identities.
 */
using System;

public class TTUser : TTFriend {
	
	#region Constructor
	public TTUser(){}
	#endregion
	
	#region Properties
	public string Email { get; set; }
	public string Gender { get; set; }
	public string Locale { get; set; }
	public string Location { get; set; }
	public DateTime Birthday { get; set; }
	#endregion
	
	#region Overide Standard format
	public override string ToString ()
	{
		return string.Format("[TTUser: Name={0}, Email={1}, Gender={2}, Locale={3}, Location={4}, Birthday={5}, PhotoURL={6}]", Name, Email, Gender, Locale, Location, Birthday, PhotoURL);
	}
	#endregion
}
