using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of open windows, top last.
/// </summary>
public class WindowManager : Singleton<WindowManager>
{
	private readonly List<AWindow> windows = new List<AWindow>();

	public T Push<T>() where T : AWindow, new()
	{
		if (windows.Count > 0)
		{
			windows[windows.Count - 1].OnFreeze();
		}
		T window = new T();
		windows.Add(window);
		return window;
	}

	/// <summary>
	/// Takes the topmost T off; a T that is not open is left alone. The window below is unfrozen
	/// when the top one goes.
	/// </summary>
	public void Pop<T>() where T : AWindow
	{
		int index = windows.FindLastIndex(e => e is T);
		if (index < 0)
		{
			return;
		}
		AWindow window = windows[index];
		windows.RemoveAt(index);
		Object.Destroy(window.ConnectorObject);
		window.OnFinish();
		if (index == windows.Count && index > 0)
		{
			windows[index - 1].OnUnfreeze();
		}
	}

	public void Update()
	{
		if (windows.Count > 0)
		{
			windows[windows.Count - 1].Update();
		}
	}
}
