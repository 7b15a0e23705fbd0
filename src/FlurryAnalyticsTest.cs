/*
 * Draws a grid of test buttons that send sample events through the FlurryAnalytics singleton, with
 * the running platform's name added to each event name. Timed events are started by one button and
 * closed by another that must build the identical name. Pressing Escape quits the application.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryAnalyticsTest : MonoBehaviour
{
	/// <summary>
	/// Three columns fit inside the shorter screen side after 40 pixels of margins and gaps; for a
	/// shorter side of 640, each button is (640 - 40) / 3 = 200 wide. This is worked out once, when
	/// the component is created.
	/// </summary>
	private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40f) / 3f;
	private float _buttonHeight = 60f;

	private void OnGUI()
	{
	
		if (GUI.Button(new Rect(10, 100, _buttonWidth, _buttonHeight), "Log Event"))
		{
			FlurryAnalytics.Instance().LogEvent("TEST_EVENT_NO_PARAMS_" + Application.platform.ToString());
		}
		// Column x positions of 10, 20 + width and 30 + 2 × width leave 10 pixel gaps between
		// buttons.
		if (GUI.Button(new Rect(20 + _buttonWidth, 100, _buttonWidth, _buttonHeight), "Log Event\n(With params)"))
		{
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			parameters.Add("key0", "val0");
			parameters.Add("key1", "val1");
			parameters.Add("key2", "val2");
			FlurryAnalytics.Instance().LogEvent("TEST_EVENT_WITH_PARAMS_" + Application.platform.ToString(), parameters, false);
		}
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 100, _buttonWidth, _buttonHeight), "Log Timed Event"))
		{
			FlurryAnalytics.Instance().LogTimedEvent("TEST_EVENT_TIMED_" + Application.platform.ToString());
		}
		if (GUI.Button(new Rect(10, 200, _buttonWidth, _buttonHeight), "Log Timed Event\n(With params)"))
		{
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			parameters.Add("key0", "val0");
			parameters.Add("key1", "val1");
			parameters.Add("key2", "val2");
			FlurryAnalytics.Instance().LogTimedEvent("TEST_EVENT_TIMED_WITH_PARAMS_" + Application.platform.ToString(), parameters);
		}
		if (GUI.Button(new Rect(20 + _buttonWidth, 200, _buttonWidth, _buttonHeight), "End Timed Event"))
		{
			// This name matches the one started by the "Log Timed Event" button, so that event is
			// the one this ends.
			FlurryAnalytics.Instance().EndTimedEvent("TEST_EVENT_TIMED_" + Application.platform.ToString());
		}
		if (GUI.Button(new Rect(30 + 2 * _buttonWidth, 200, _buttonWidth, _buttonHeight), "End Timed Event\n(With params)"))
		{
			Dictionary<string,string> parameters = new Dictionary<string, string>();
			parameters.Add("end_key0", "end_val0");
			parameters.Add("end_key1", "end_val1");
			parameters.Add("end_key2", "end_val2");
			// This name matches the one started by the "Log Timed Event (With params)" button.
			FlurryAnalytics.Instance().EndTimedEvent("TEST_EVENT_TIMED_WITH_PARAMS_" + Application.platform.ToString(), parameters);
		}

	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

}
