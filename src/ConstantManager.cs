/*
 * Holds one static flag, set true when a rewarded video pays out.
 */
using UnityEngine;

public class ConstantManager
{
   public static bool adCompleted = false; 
}
