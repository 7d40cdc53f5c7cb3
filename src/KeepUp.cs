using UnityEngine;

public class KeepUp : MonoBehaviour
{
    Quaternion moo;
    float laskuri;

    // Start is called before the first frame update
    void Start()
    {
        moo = this.transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
       
        if(this.gameObject.tag == "tahtain")
        {
            laskuri = laskuri + 0.4f;
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, laskuri);
        }
        else
        {
            this.transform.rotation = moo;
        }

        

    }
}
