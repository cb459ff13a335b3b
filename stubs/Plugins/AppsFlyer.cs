// Stand-in for the AppsFlyer plug-in (install and event tracking service): events are recorded and logged, not sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
	public static readonly List<(string name, Dictionary<string, string> values)> Events = new List<(string, Dictionary<string, string>)>();

	public static void init(string devKey) => Debug.Log("AppsFlyer: init");

	public static void setAppID(string appleAppId) => Debug.Log("AppsFlyer: app id " + appleAppId);

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		Events.Add((eventName, eventValues));
		Debug.Log("AppsFlyer: " + eventName + " " + string.Join(", ", eventValues.Select(v => v.Key + "=" + v.Value)));
	}

	// The stand-in has no conversion data, so nothing is delivered to the callback object.
	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod) => Debug.Log("AppsFlyer: conversion data asked for " + callbackObject);
}
