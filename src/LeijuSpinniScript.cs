/*
 * At start, picks one of five Animator triggers, F1 to F5, at random and sets it on the first
 * child's Animator.
 */
using UnityEngine;

public class LeijuSpinniScript : MonoBehaviour {

    int numero;
	void Start ()
    {
        // Integer Random.Range excludes the maximum, so the result is 1 to 5 and each branch below
        // can run.
        numero = Random.Range(1, 6);

        if(numero==1)
        {
            transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("F1");
        }
        else if (numero == 2)
        {
            transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("F2");
        }
        else if (numero == 3)
        {
            transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("F3");
        }
        else if (numero == 4)
        {
            transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("F4");
        }
        else if (numero == 5)
        {
            transform.GetChild(0).gameObject.GetComponent<Animator>().SetTrigger("F5");
        }



    }
	
	
}
