/*
 * Declares an empty StateMachineBehaviour subclass with no members of its own.
 */
using UnityEngine;

public class g : StateMachineBehaviour
{
}
