/// <summary>
/// Adds a userId string and an appsct string to BaseResponse.
/// </summary>
public class UserLoginResponse : BaseResponse

{

	public string userId;

	public string appsct;

}
