using UnityEngine;

public enum ESortLayer
{
	POPUP
}

/// <summary>
/// A window on WindowManager's stack. Only the window on top is updated; the one below is frozen.
/// </summary>
public abstract class AWindow
{
	public bool isFullScreen;

	public abstract GameObject ConnectorObject { get; }

	public abstract void OnFreeze();
	public abstract void OnUnfreeze();
	public abstract void Update();
	public abstract void OnFinish();
}

/// <summary>
/// Makes its connector from the prefab at prefabPath.
/// </summary>
public abstract class AWindow<T> : AWindow where T : MonoBehaviour
{
	public T connector;

	protected AWindow(string prefabPath, ESortLayer sortLayer)
	{
		connector = Object.Instantiate(Resources.Load<T>(prefabPath));
	}

	public override GameObject ConnectorObject
	{
		get { return connector.gameObject; }
	}
}
