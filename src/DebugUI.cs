/*
 * Static logging entry points whose calls the compiler drops unless the symbol named in each
 * Conditional attribute is defined where the call is made. CoopFlowLog and StateLog both forward
 * to TimeLog. The #define above covers only this file, so it keeps these two forwarding calls.
 */
#define TIME_LOG

using System;
using UnityEngine;
using System.Diagnostics;

public class DebugUI
{
	static bool timeLogStarted = false;
	
	static float timeLogCurTime = 0;
	
	/// <summary>
	/// Calls to Conditional methods are removed unless VALRITO_DEBUG is defined where they are made,
	/// and their arguments are then never evaluated.
	/// </summary>
	[Conditional("VALRITO_DEBUG")]
	public static void Log(string meesage, DebugColor color)
	{
	}	
	
	[Conditional("VALRITO_DEBUG")]
	public static void Log(string message, int logLevel = 0)
	{
	}
	
	[Conditional("VALRITO_DEBUG")]
	public static void LogCallStack()
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogWarning(string message)
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogError(string message)
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogException(Exception e)
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogSendPacket(string message)
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogRecivePacket(string message)
	{
	}

	[Conditional("VALRITO_DEBUG")]
	public static void LogReward(string message)
	{
	}
	
	[Conditional("COOP_FLOW_LOG")]
	public static void CoopFlowLog(string meesage)
	{
		// This call survives because TIME_LOG is defined in this file, but callers without
		// COOP_FLOW_LOG lose the whole CoopFlowLog call first.
		TimeLog(meesage);
	}

	[Conditional("CHARACTER_STATE_LOG")]
	public static void StateLog(string meesage)
	{
		TimeLog(meesage);
	}

	/// <summary>
	/// Callers in other files reach this only if they define TIME_LOG themselves.
	/// </summary>
	[Conditional("TIME_LOG")]
	public static void TimeLog(string meesage)
	{
	}
}
