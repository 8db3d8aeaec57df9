/*
 * Waits one second after Start, then loads levelName asynchronously in a coroutine, activating it
 * as soon as loading finishes.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	public string levelName;
	public AsyncOperation async;

	void Start () {

		Invoke("StartLoading" , 1);
	}

    public void StartLoading()
    {
        StartCoroutine("load");
    }
		

	 IEnumerator load() {
		async = Application.LoadLevelAsync (levelName);
        async.allowSceneActivation = true;
		yield return async;
	}


}
