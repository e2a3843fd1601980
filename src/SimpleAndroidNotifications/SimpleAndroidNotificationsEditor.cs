/*
 * Declares two notification enums, a three-member execution mode and a twenty-member icon set,
 * both valued from zero in declared order.
 */
using UnityEngine;

namespace SimpleAndroidNotifications
{
    public enum NotificationExecuteMode
    {
        Inexact,
        Exact,
        ExactAndAllowWhileIdle
    }

    public enum NotificationIcon
    {
        Bell, Biohazard, Clock, Cloud,
        Coin, Crown, Diamond, Dollar,
        Event, Gear, Heart, Message,
        Power, Return, Save, Search,
        Skull, Star, Sync, Wrench,
    }
}
