/*
 * Holds one inventory item, either parsed from a JSON object or left empty for the caller to fill
 * through the setters.
 */
using LitJson;
using FentaZa;

public class TTInventory {
	
	#region Constructor
	/// <summary>
	/// Each key is read and cast to string without a presence check. GameID is taken from the _id
	/// of the nested game object, not from a flat field.
	/// </summary>
	public TTInventory(string json){
		JsonData data = JsonMapper.ToObject(json);
		ObjectID = (string) data["_id"];
		Name = (string) data["name"];
		Status = (string) data["status"];
		Description = (string) data["description"];
		GameID = (string) data["game"]["_id"];
	}
	
	public TTInventory(){}
	#endregion
	
	#region Properties
	public string ObjectID { get; set; }
	public string Name { get; set; }
	public string Status { get; set; }
	public string Description { get; set; }
	public string GameID { get; set; }
	#endregion
	
	#region Overide Standard format
	public override string ToString ()
	{
		return string.Format("[TTInventory: ObjectID={0}, Status={1}, Description={2}, GameID={3}]", ObjectID, Status, Description, GameID);
	}
	#endregion
}
