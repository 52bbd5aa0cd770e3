/*
 * Declares a parameterless, void-returning delegate type for click callbacks that carry no event
 * data.
 */
using UnityEngine;

public delegate void ClickDelegate();
