using UnityEngine;

public class OrderNumberSkripti : MonoBehaviour
{
    // The helper order places of this object; -99 when used up.
    public int pariorderi;
    public int pariorderi2;
    public int pariorderi3;
    public int monestikoMax;

    // A numbered pickup taken (CollectScript) moves the help on, or ends it when taken out of order.
    void Update()
    {
        CollectScript pickup = GetComponentInChildren<CollectScript>();
        if (PointsScript.instance.HelpIsOn && pickup && pickup.collectedForNumbers)
        {
            pickup.collectedForNumbers = false;
            if (gameObject == PointsScript.instance.nextKerattava)
            {
                GetComponent<OrderNumSohittu>().sohimiskerrat++;
                PointsScript.instance.LaskeUudet();
            }
            else if (pariorderi > PointsScript.instance.nextLaskuri)
            {
                Lopeta();
            }
        }
    }

    // Out of order: the numbered help ends.
    public void Lopeta()
    {
        PointsScript.instance.nextKerattava = null;
        PointsScript.instance.IndicatorErase();
        PointsScript.instance.RemoveNumerot();
    }
}
