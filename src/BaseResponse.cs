/// <summary>
/// Base of the game server's replies (BindInfoResponse, UserLoginResponse).
/// </summary>
public class BaseResponse
{
}
