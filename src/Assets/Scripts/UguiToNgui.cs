using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif


public class UguiToNgui : MonoBehaviour {

	[SerializeField] private UIAtlas atlas;	//ここにnguiのアトラスを入れる

	[SerializeField] private bool set;

	void OnValidate()
	{
		if (set) 
		{
			Set();
    		set = false;
			  
		 }
	}

	
	//設定
	private void Set()
	{
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
