/// <summary>
/// Factory for a wipe behavior tree; Create always returns null.
/// </summary>
public class WipeBT
{
	public static MyBehaviorTree Create()
	{
		return null;
	}
	
}
