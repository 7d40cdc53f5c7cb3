/*
 * After StartFeathering, the object disables its collider and moves to sorting order 99. Each
 * frame it then shifts right 0.1 units and loses 0.01 alpha, with its colour forced to white,
 * regardless of frame time. It is destroyed once alpha drops below 0.1.
 */
using UnityEngine;

public class featherscript : MonoBehaviour
{
  bool beAFeather;

	public void StartFeathering()
	{
  beAFeather = true;
  GetComponent<PolygonCollider2D>().enabled = false;
  GetComponent<SpriteRenderer>().sortingOrder = 99;
	}
	
  void Update()
  {
    if(beAFeather)
    {
      transform.Translate(Vector2.right*0.1f);
      GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,gameObject.GetComponent<SpriteRenderer>().color.a-0.01f);
      if(GetComponent<SpriteRenderer>().color.a < 0.1f)
      Destroy(gameObject);
    }
  }
}
