/*
 * Posts CoreEvent objects and lets callbacks subscribe or unsubscribe per message Type, with
 * unsubscription taking the same type and callback pair.
 */
using System;

namespace BririRo.Plugins.LcdPlugin;

internal interface IEventService
{
    void PostEvent(CoreEvent data);

    void SubscribeEvent(Type messageType, EventCallback callback);

    void UnsubscribeEvent(Type messageType, EventCallback callback);
}
