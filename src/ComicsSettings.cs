/*
 * Pairs a comic, held as a LazyRef, with a SoundInstance for music. Quest actions of type
 * ShowComics point at this asset.
 */
using System.Xml.Serialization;
using UnityEngine;

public class ComicsSettings : BaseSettings
{
    public LazyRef Comics;
    public SoundInstance Music;
}
