/*
 * Runs a lap clock that starts three seconds after the component begins updating, then adds each
 * frame's delta time while neither TriggerScript.finishedLap nor Car.gameOver is set. Update
 * launches startTimer every frame, and the shared show flag lets only the first launch get past
 * the delay; later launches that wake after it see show set and quit. Once show is true, each
 * launch adds the frame's time at once. Each tick writes the formatted total to this object's
 * GUIText and to bestText, and sets the static minute, hundredth and total-millisecond values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimerFunction1 : MonoBehaviour
{
	private bool show;
	private float sec;
	[System.NonSerialized]
	public static int mins;
	[System.NonSerialized]
	public static float ms;
	private int mscheck;
	private float finalsec;
	[System.NonSerialized]
	public static int completedMilliSeconds;
	private GUIText timeText;
	[System.NonSerialized]
	public static string bestText;
	public virtual void Start ()
	{
		sec = 0;
		completedMilliSeconds = 0;
		timeText = (GUIText) this.gameObject.GetComponent(typeof(GUIText));
	}
	public virtual void Update ()
	{
		StartCoroutine_Auto (startTimer ());
	}
	public virtual IEnumerator startTimer ()
	{
		if (!show) {
			yield return new WaitForSeconds(3);
			if (show) yield break;
			show = true;
			if ((!TriggerScript.finishedLap && !Car.gameOver)) {
				sec += Time.deltaTime;
				Convert_Secs_To_Format_MMSSMM (sec);
			}
		}
		else {
			if ((!TriggerScript.finishedLap && !Car.gameOver)) {
				sec += Time.deltaTime;
				Convert_Secs_To_Format_MMSSMM (sec);
			}
		}
	}
	public virtual void Convert_Secs_To_Format_MMSSMM (float seconds)
	{
		mins = (int) (sec / 60);
		finalsec = (int) (sec - (mins * 60));
		mscheck = (int) (sec);
		// These are hundredths of a second: 75.437 s gives mins 1, finalsec 15 and ms 43, which
		// show as 01:15:43, and ms*10 = 430 is passed on as milliseconds.
		ms = (int) ((100) * (sec - mscheck));
		var minutes = "";
		var secs = "";
		var mill = "";
		if (mins < 10) {
			minutes = (("0"+mins));
		}
		else {
			minutes = mins.ToString ("F0");
		}
		if (finalsec >= 10) {
			secs = finalsec.ToString ("F0");
		}
		else {
			secs = (("0"+finalsec.ToString ("F0")));
		}
		if (ms >= 10) {
			mill = ms.ToString ("F0");
		}
		else {
			mill = (("0"+ms.ToString ("F0")));
		}
		timeText.text = (minutes+":"+secs+":"+mill);
		bestText = ("Best: "+minutes+":"+secs+":"+mill);
		completedMilliSeconds = mathUtil.min_sec_ms_TO_total_ms (mins, (int) (finalsec), (int) (ms * 10));
	}
	public virtual void Main ()
	{
	}
}
