/*
 * Declares keyType, which is either none or one of six movement directions.
 */
using UnityEngine;

public enum keyType
{
  none,
  up,
  down,
  left,
  right,
  forward,
  backward

}
