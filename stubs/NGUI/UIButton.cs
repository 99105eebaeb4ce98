// Stand-in for NGUI's UIButton and EventDelegate: a click (OnClick) runs the button's onClick delegates, each a method of
// a target script called with the parameters the scene sets (a static method too), as NGUI's EventDelegate does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute()
	{
		if (target == null) return;
		MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == parameters.Length);
		if (m == null) { Debug.LogError("EventDelegate: no " + methodName); return; }
		try { m.Invoke(m.IsStatic ? null : target, parameters); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}
