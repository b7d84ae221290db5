/*
 * Holds one fruit template read from a JSON object: ParseJosn copies the id, three name forms,
 * pinyin and model, image and audio paths by fixed keys, and FriutsManager then uses name as the
 * lookup key.
 */
using LitJson;
/// <summary>
/// 水果模板数据
/// </summary>
public class Friut
{
	public int id;
	public string name;
	public string name1;
	public string nameEng;
	public string namepinyin;
	public string modelpath;
	public string imagepath;
	public string audiopath;
	public string audioengpath;

	public Friut()
	{
	}

	/// <summary>
	/// 从json解析水果模板
	/// </summary>
	/// <param name="jsondata">Jsondata.</param>
	public void ParseJosn(JsonData jsondata)
	{
		id = (int)jsondata["id"];
		name = (string)jsondata["name"];
		// Spaces are stripped only from name, e.g. "Red Apple" becomes "RedApple"; name1, nameEng
		// and the other strings keep theirs.
		name = name.Replace(" ", string.Empty);
		name1 = (string)jsondata["name1"];
		nameEng = (string)jsondata["nameeng"];
		namepinyin = (string)jsondata["namepinyin"];
		modelpath = (string)jsondata["modelpath"];
		audiopath = (string)jsondata["audiopath"];
		audioengpath = (string)jsondata["audioengpath"];
		imagepath = (string)jsondata["imagepath"];
	}
}
