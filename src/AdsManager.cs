using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ad service's place in the scene; GameManager finds it.
/// </summary>
public class AdsManager : MonoBehaviour
{
}
