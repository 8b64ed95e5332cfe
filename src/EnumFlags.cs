/*
 * Memberless PropertyAttribute that marks fields for a property drawer to handle.
 */
using UnityEngine;

public class EnumFlags : PropertyAttribute
{
}
