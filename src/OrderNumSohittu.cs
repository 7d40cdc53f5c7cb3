/*
 * OrderNumSohittu holds sohimiskerrat, which OrderNumberSkripti raises on each in-order pickup,
 * and maximisohimiset.
 */
using UnityEngine;

public class OrderNumSohittu : MonoBehaviour
{
    public int sohimiskerrat;
    public int maximisohimiset;
}
