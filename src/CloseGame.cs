using UnityEngine;

public class CloseGame : MonoBehaviour {

    void Start()
    {
       
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Application.Quit();
        }
    }



}
