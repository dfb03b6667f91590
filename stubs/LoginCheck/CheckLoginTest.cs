// Stand-in for the login check service behind SDKManager (Assets.CheckLoginTest): the sign-in
// server that verifies an SDK login. It accepts only a token the MangoSdk stand-in issued to that
// user, answering code 200 with the user id; anything else is refused.
using LitJson;

namespace Assets
{
	public static class CheckLoginTest
	{
		public static string getCheckLoginResult(int appId, string packageId, string token, string userId, string exInfo, bool isGameReleased)
		{
			JsonData response = new JsonData();
			if (Valnerel.MangoSdk.MangoSdk.Issued(token, userId))
			{
				JsonData data = new JsonData();
				data["userId"] = userId;
				response["code"] = 200;
				response["message"] = "ok";
				response["data"] = data;
			}
			else
			{
				response["code"] = 401;
				response["message"] = "login not verified";
			}
			return response.ToJson();
		}
	}
}
