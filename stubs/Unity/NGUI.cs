// Stands in for the NGUI plug-in: the widgets, grid and button that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIGrid : MonoBehaviour {
	/// <summary>
	/// Lays the children out in a column, in the order of their names.
	/// </summary>
	public void Reposition(){
		List<Transform> children = transform.children.OrderBy(t => t.name, StringComparer.Ordinal).ToList();
		for (int i = 0; i < children.Count; i++) {
			children[i].localPosition = new Vector3(0, -i, 0);
		}
	}
}

public class UIButton : MonoBehaviour {
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>
	/// The click: runs onClick with current set to this button.
	/// </summary>
	public void OnClick(){
		current = this;
		onClick.ToList().ForEach(d => d.callback());
		current = null;
	}
}

public class EventDelegate {
	public delegate void Callback();
	internal Callback callback;

	public EventDelegate(Callback call){
		callback = call;
	}
}
