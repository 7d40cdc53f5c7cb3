using UnityEngine;

public class OrderNumberSkripti : MonoBehaviour
{
    // The helper order places of this object; -99 when used up.
    public int pariorderi;
    public int pariorderi2;
    public int pariorderi3;
    public int monestikoMax;

    // Out of order: the numbered help ends.
    public void Lopeta()
    {
        PointsScript.instance.nextKerattava = null;
        PointsScript.instance.IndicatorErase();
        PointsScript.instance.RemoveNumerot();
    }
}
