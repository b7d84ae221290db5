/// <summary>
/// Adds four integer fields and an appid string to BaseResponse.
/// </summary>
public class BindInfoResponse : BaseResponse

{

	public int qq;

	public int wx;

	public int sinawb;

	public int phone;

	public string appid;

}
