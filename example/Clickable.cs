using System;
using UnityEngine;

/// <summary>
/// The host's button: what the scene wires it to, run when the player clicks it.
/// </summary>
public class Clickable : MonoBehaviour
{
    public Action onClick;
}
