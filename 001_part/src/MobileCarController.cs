using System;
using UnityEngine;

// PLACEHOLDER (to be completed by the cars issue).
[Serializable]
public class MobileCarController : CarController
{
}
