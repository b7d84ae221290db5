using System.Collections;
using LitJson;
using UnityEngine;
using System.Text;
using UnityEngine.UI;

/// <summary>
/// Lazily created singleton that reads the score table once, on first access to Instance.
/// </summary>
public class ScoreManager
{

	private static ScoreManager instance;

	public static ScoreManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ScoreManager();
				// Init runs before the instance is returned, so every caller sees the table
				// already loaded.
				instance.Init();
			}
			return instance;
		}
	}
	const string FRUIT_SCORE = "FRUIT_SCORE";

	ArrayList listScore = new ArrayList();
	/// <summary>
	/// Each array element becomes one Score; rows are kept in file order, and GetScore assumes
	/// rising thresholds.
	/// </summary>
	void Init()
	{
		TextAsset textAsset = ResourceManagerEx.Load<TextAsset>("ExcelData/FriutsScore");
		string str = Encoding.UTF8.GetString(textAsset.bytes);
		JsonData jd = JsonMapper.ToObject(str);
		for (int i = 0; i < jd.Count; i++)
		{
			JsonData data = jd[i];
			Score skill = new Score();
			skill.ParseJson(data);
			listScore.Add(skill);
		}
	}

	public string GetChenHao()
	{
		// Returns the name of the highest row whose threshold the saved total has reached.
		Score score = GetScore(GetCurrentScore());
		return score.name;
	}

	public int GetLevel()
	{
		Score score = GetScore(GetCurrentScore());
		return score.id;
	}
	/// <summary>
	/// Walks rows in order and stops at the first threshold above the score. A score below the
	/// first threshold returns null.
	/// </summary>
	Score GetScore(int score)
	{
		Score backScore = null;
		for (int i = 0; i < listScore.Count; i++)
		{
			Score curScore = listScore[i] as Score;
			if (score >= curScore.score)
			{
				backScore = curScore;
			}
			else
			{
				break;
			}
		}
		return backScore;
	}

	/// <summary>
	/// Adds to the stored total; the sum is an int and is not capped.
	/// </summary>
	public void AddScore(int score)
	{
		int curScore = GetCurrentScore();
		SaveCureentScore(curScore + score);

	}
	/// <summary>
	/// 获取当前分数
	/// </summary>
	int GetCurrentScore()
	{
		// A fresh install reads 0 because no key has been saved yet.
		return PlayerPrefs.GetInt(FRUIT_SCORE, 0);
	}
	/// <summary>
	/// 把数据保存起来
	/// </summary>
	void SaveCureentScore(int score)
	{
		PlayerPrefs.SetInt(FRUIT_SCORE, score);
	}
}

public class Score
{
	public int id;
	public int score;
	public string name;
	/// <summary>
	/// Throws if "id", "score" or "name" is absent or has another JSON type.
	/// </summary>
	public void ParseJson(JsonData jsondata)
	{
		id = (int)jsondata["id"];
		score = (int)jsondata["score"];
		name = (string)jsondata["name"];
	}
}
