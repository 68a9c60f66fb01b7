// Replacement for the iTween asset: MoveTo, FadeTo and ScaleTo add an iTween component that moves
// one value to its target over the given time, then destroys itself.
using System.Collections;
using UnityEngine;

/// <summary>
/// Each tween is interpolated linearly by Vector3.Lerp, unlike iTween, whose default ease type is
/// easeOutExpo, so positions sampled mid-tween differ from the real asset's.
/// </summary>
public class iTween : MonoBehaviour
{
	enum Kind { Move, Fade, Scale }

	Kind kind;
	bool islocal;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Transform t = target.transform;
		Add(target, Kind.Move, local ? t.localPosition : t.position, (Vector3)args["position"], (float)args["time"]).islocal = local;
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Add(target, Kind.Fade, new Vector3(target.renderer.material.color.a, 0f, 0f), new Vector3(alpha, 0f, 0f), time);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Add(target, Kind.Scale, target.transform.localScale, scale, time);
	}

	static iTween Add(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 v = Vector3.Lerp(from, to, time > 0f ? elapsed / time : 1f);
		if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Move && islocal) transform.localPosition = v;
		else if (kind == Kind.Move) transform.position = v;
		else
		{
			Color c = renderer.material.color;
			c.a = v.x;
			renderer.material.color = c;
		}
		if (elapsed >= time) Destroy(this);
	}
}
