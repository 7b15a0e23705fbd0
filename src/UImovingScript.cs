/*
 * Slides a UI element left until it is just past the left edge of a Text, then snaps it back to
 * its start and slides it again.
 */
using UnityEngine;
using UnityEngine.UI;
public class UImovingScript : MonoBehaviour {

	public float speed=50f;
	public Text displayText;
	Vector3 moveToPosition;
	float myTime;
	// Use this for initialization
	void Start () {
	// The target x is the negative of the text's anchored x plus its width plus 10. For example, x
	// 100 and width 300 give -410.
	moveToPosition=new Vector3((displayText.rectTransform.anchoredPosition.x+displayText.rectTransform.sizeDelta.x+10f)*-1f,GetComponent<RectTransform>().anchoredPosition.y,0);
	}
	
	void OnEnable()
	{
		GetComponent<RectTransform>().anchoredPosition=Vector3.zero;
		// Holds the element still for 0.8 seconds after it is enabled.
		myTime=Time.timeSinceLevelLoad+0.8f;

	}
	// Update is called once per frame
	void Update () {
	if(myTime<Time.timeSinceLevelLoad)
	{
		// Within 10 units of the target, it returns to zero, so the slide repeats.
		if(Mathf.Abs(moveToPosition.x-GetComponent<RectTransform>().anchoredPosition.x)<10)
		{
			GetComponent<RectTransform>().anchoredPosition=Vector3.zero;
		}
		else
		GetComponent<RectTransform>().anchoredPosition=Vector3.MoveTowards(GetComponent<RectTransform>().anchoredPosition,moveToPosition,speed*Time.deltaTime);
	}
	}
}
