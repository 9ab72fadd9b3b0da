// Stand-in for iTween (Pixelplacement, MIT): each tween is an iTween component added to its target that runs over
// game time (delay, time or speed, ease, loop), moving/scaling/rotating/punching the target or interpolating a value,
// and calls "onupdate"/"oncomplete" by method name via SendMessage on the "...target" object (default: its own object).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeInQuart, easeOutCubic, easeInCubic, easeInSine, linear, spring }

	// every running tween's arguments
	public static List<Hashtable> tweens = new List<Hashtable>();

	private Hashtable tweenArguments;
	private string type, method;
	private float time, delay, runningTime, percentage;
	private bool isLocal, loop, started, isRunning;
	private EaseType easeType;
	private Vector3[] vector3s;
	private float[] floats;
	private Color[] colors;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashTable = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2) hashTable.Add(args[i], args[i + 1]);
		return hashTable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move", "to");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", "to");
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", "by");
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Vector3 original = local ? target.transform.localEulerAngles : target.transform.eulerAngles;
		Vector3 from = original;
		if (args.Contains("x")) from.x = (float)args["x"];
		if (args.Contains("y")) from.y = (float)args["y"];
		if (args.Contains("z")) from.z = (float)args["z"];
		if (local) target.transform.localEulerAngles = from; else target.transform.eulerAngles = from;
		args["x"] = original.x;
		args["y"] = original.y;
		args["z"] = original.z;
		Launch(target, args, "rotate", "to");
	}

	public static void PunchRotation(GameObject target, Hashtable args)
	{
		Launch(target, args, "punch", "rotation");
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		if (!args.Contains("onupdate") || !args.Contains("from") || !args.Contains("to"))
		{
			Debug.LogError("iTween Error: ValueTo() requires an 'onupdate' callback function and a 'from' and 'to' property.");
			return;
		}
		if (args["from"] is float) Launch(target, args, "value", "float");
		else if (args["from"] is Color) Launch(target, args, "value", "color");
		else Debug.LogError("iTween Error: ValueTo() only works with interpolating floats, ints and Colors!");
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>()) item.Dispose();
	}

	public static int Count()
	{
		return tweens.Count;
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		args = CleanArgs(args);
		args["type"] = type;
		args["method"] = method;
		args["target"] = target;
		tweens.Insert(0, args);
		target.AddComponent<iTween>().RetrieveArgs(args);
	}

	// keys in lower case; ints and doubles become floats
	static Hashtable CleanArgs(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry item in args)
		{
			object value = item.Value;
			if (value is int) value = (float)(int)value;
			else if (value is double) value = (float)(double)value;
			clean[item.Key.ToString().ToLower()] = value;
		}
		return clean;
	}

	void RetrieveArgs(Hashtable args)
	{
		tweenArguments = args;
		type = (string)tweenArguments["type"];
		method = (string)tweenArguments["method"];
		time = tweenArguments.Contains("time") ? (float)tweenArguments["time"] : 1f;
		delay = tweenArguments.Contains("delay") ? (float)tweenArguments["delay"] : 0f;
		isLocal = tweenArguments.Contains("islocal") && (bool)tweenArguments["islocal"];
		loop = tweenArguments.Contains("looptype") && tweenArguments["looptype"].ToString().ToLower() == "loop";
		easeType = EaseType.easeOutExpo;
		if (tweenArguments.Contains("easetype"))
		{
			object ease = tweenArguments["easetype"];
			easeType = ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
		}
	}

	void Update()
	{
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			started = true;
			TweenStart();
		}
		if (!isRunning) return;
		if (percentage < 1f) TweenUpdate(); else TweenComplete();
	}

	void OnDestroy()
	{
		tweens.Remove(tweenArguments);
	}

	void TweenStart()
	{
		foreach (iTween item in GetComponents<iTween>())
			if (item != this && item.isRunning && item.type == type && item.method == method && type != "value") item.Dispose();
		GenerateTargets();
		if (tweenArguments.Contains("speed"))
			time = Vector3.Distance(vector3s[0], vector3s[1]) / (float)tweenArguments["speed"];
		isRunning = true;
	}

	void GenerateTargets()
	{
		if (type == "value")
		{
			if (method == "float") floats = new float[] { (float)tweenArguments["from"], (float)tweenArguments["to"] };
			else colors = new Color[] { (Color)tweenArguments["from"], (Color)tweenArguments["to"] };
			vector3s = new Vector3[2];
			return;
		}
		Vector3 start;
		if (type == "move") start = isLocal ? transform.localPosition : transform.position;
		else if (type == "scale") start = transform.localScale;
		else start = isLocal ? transform.localEulerAngles : transform.eulerAngles;
		Vector3 end = start;
		if (type == "punch" || method == "by") end = Vector3.zero;
		if (tweenArguments.Contains("x")) end.x = (float)tweenArguments["x"];
		if (tweenArguments.Contains("y")) end.y = (float)tweenArguments["y"];
		if (tweenArguments.Contains("z")) end.z = (float)tweenArguments["z"];
		if (method == "by") end = start + end * 360f;
		if (type == "rotate" && method == "to")
			end = new Vector3(Clerp(start.x, end.x, 1f), Clerp(start.y, end.y, 1f), Clerp(start.z, end.z, 1f));
		vector3s = new Vector3[] { start, end, Vector3.zero };
	}

	void TweenUpdate()
	{
		Apply();
		CallBack("onupdate");
		runningTime += Time.deltaTime;
		percentage = time > 0f ? runningTime / time : 1f;
	}

	void TweenComplete()
	{
		isRunning = false;
		percentage = 1f;
		Apply();
		if (type == "value") CallBack("onupdate");
		if (loop)
		{
			percentage = 0f;
			runningTime = 0f;
			Apply();
			isRunning = true;
		}
		else Dispose();
		CallBack("oncomplete");
	}

	void Apply()
	{
		if (type == "value")
		{
			if (method == "float") tweenArguments["onupdateparams"] = Ease(floats[0], floats[1], percentage);
			else tweenArguments["onupdateparams"] = new Color(Ease(colors[0].r, colors[1].r, percentage), Ease(colors[0].g, colors[1].g, percentage),
				Ease(colors[0].b, colors[1].b, percentage), Ease(colors[0].a, colors[1].a, percentage));
			return;
		}
		if (type == "punch")
		{
			// a punch turns the object by the change of its swing, so other rotations go on beneath it
			Vector3 swing = new Vector3(Punch(vector3s[1].x, percentage), Punch(vector3s[1].y, percentage), Punch(vector3s[1].z, percentage));
			if (isLocal) transform.localEulerAngles += swing - vector3s[2]; else transform.eulerAngles += swing - vector3s[2];
			vector3s[2] = swing;
			return;
		}
		Vector3 value = new Vector3(Ease(vector3s[0].x, vector3s[1].x, percentage), Ease(vector3s[0].y, vector3s[1].y, percentage), Ease(vector3s[0].z, vector3s[1].z, percentage));
		if (type == "move")
		{
			if (isLocal) transform.localPosition = value; else transform.position = value;
		}
		else if (type == "scale") transform.localScale = value;
		else if (isLocal) transform.localEulerAngles = value;
		else transform.eulerAngles = value;
	}

	void CallBack(string callbackType)
	{
		if (!tweenArguments.Contains(callbackType)) return;
		GameObject target = tweenArguments.Contains(callbackType + "target") ? (GameObject)tweenArguments[callbackType + "target"] : gameObject;
		target.SendMessage((string)tweenArguments[callbackType], tweenArguments[callbackType + "params"], SendMessageOptions.DontRequireReceiver);
	}

	void Dispose()
	{
		isRunning = false;
		tweens.Remove(tweenArguments);
		Destroy(this);
	}

	float Ease(float start, float end, float value)
	{
		switch (easeType)
		{
			case EaseType.linear:
				return Mathf.LerpUnclamped(start, end, value);
			case EaseType.spring:
				value = Mathf.Clamp01(value);
				value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1f - value, 2.2f) + value) * (1f + (1.2f * (1f - value)));
				return start + (end - start) * value;
			case EaseType.easeInQuart:
				return (end - start) * value * value * value * value + start;
			case EaseType.easeInCubic:
				return (end - start) * value * value * value + start;
			case EaseType.easeOutCubic:
				value--;
				return (end - start) * (value * value * value + 1f) + start;
			case EaseType.easeInSine:
				return -(end - start) * Mathf.Cos(value * (Mathf.PI / 2f)) + (end - start) + start;
			default:
				return (end - start) * (-Mathf.Pow(2f, -10f * value) + 1f) + start;
		}
	}

	static float Punch(float amplitude, float value)
	{
		if (value <= 0f || value >= 1f || amplitude == 0f) return 0f;
		float sign = amplitude < 0f ? -1f : 1f;
		float period = 0.3f;
		return sign * Mathf.Abs(amplitude) * Mathf.Pow(2f, -10f * value) * Mathf.Sin(value * (2f * Mathf.PI) / period);
	}

	// the end angle reached by the shortest way round
	static float Clerp(float start, float end, float value)
	{
		float half = 180f;
		if ((end - start) < -half) return start + ((360f - start) + end) * value;
		if ((end - start) > half) return start - ((360f - end) + start) * value;
		return start + (end - start) * value;
	}
}
