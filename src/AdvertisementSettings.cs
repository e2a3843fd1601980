/*
 * Settings with three integer ad values, which default to 7, 4 and 3.
 */
using UnityEngine;

public class AdvertisementSettings : BaseSettings
{
    public int AdsStart = 7;
    public int AdsInterval = 4;
    public int AdsIntervalDecr = 3;
}
