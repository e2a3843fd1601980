/*
 * An attribute type with no members or parameters.
 */
using System;
using UnityEngine;

public class RuntimeStaticAttribute : Attribute {
}
