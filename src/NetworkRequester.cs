using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Posts one packet's JSON to a server and calls back (postString, responseString) once: with the reply,
/// or with ERROR_NOT_CONNECTED_NETWORK when the post failed or no reply came in NetworkDefine.PacketTimeOutSecond.
/// </summary>
public class NetworkRequester
{
	private readonly string url;
	private bool answered;
	private PacketCmd packet;

	public NetworkRequester(string url)
	{
		this.url = url;
	}

	public IEnumerator PostAsync(long lordIdx, PacketCmd packet, string jsonData, WWWOnPacket onCompleteFunc)
	{
		this.packet = packet;
		PacketLockManager locks = PacketLockManager.instance;
		if (locks.isProceedToLogin)
			locks.loginRequestCount++;
		var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
		WWW www = new WWW(url, Encoding.UTF8.GetBytes(jsonData), headers);
		yield return www;

		if (answered)
			yield break;
		answered = true;

		if (string.IsNullOrEmpty(www.error) == false)
			onCompleteFunc(jsonData, NotConnected());
		else
			onCompleteFunc(jsonData, www.text);
	}

	public IEnumerator PostTimeOut(string cmd, string jsonData, WWWOnPacket onCompleteFunc)
	{
		yield return new WaitForSecondsRealtime(NetworkDefine.PacketTimeOutSecond);

		if (answered)
			yield break;
		answered = true;
		onCompleteFunc(jsonData, NotConnected());
	}

	private string NotConnected()
	{
		var result = new ResultPacket();
		result.CMD = packet.CMD;
		result.packet_no = packet.packet_no;
		result.ERROR = ErrorCodes.ERROR_NOT_CONNECTED_NETWORK;
		return UtilFunc.JsonSerialize(result);
	}
}
