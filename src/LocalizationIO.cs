/*
 * Declares an empty behaviour class with no members of its own.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class  LocalizationIO : GameBehaviour {

}
