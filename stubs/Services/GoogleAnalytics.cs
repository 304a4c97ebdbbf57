// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4): prints what it would send.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void StartSession() => Console.WriteLine("analytics session start");
	public void StopSession() => Console.WriteLine("analytics session stop");
	public void LogEvent(EventHitBuilder builder) => Console.WriteLine("analytics event " + builder);
}

public class EventHitBuilder
{
	private string category;
	private string action;
	private string label;
	private long value;

	public EventHitBuilder SetEventCategory(string eventCategory)
	{
		category = eventCategory;
		return this;
	}

	public EventHitBuilder SetEventAction(string eventAction)
	{
		action = eventAction;
		return this;
	}

	public EventHitBuilder SetEventLabel(string eventLabel)
	{
		label = eventLabel;
		return this;
	}

	public EventHitBuilder SetEventValue(long eventValue)
	{
		value = eventValue;
		return this;
	}

	public override string ToString() => category + "/" + action + "/" + label + "/" + value;
}
