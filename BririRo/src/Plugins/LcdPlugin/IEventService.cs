/*
 * Event bus contract: post a CoreEvent, and subscribe or unsubscribe callbacks for each message
 * Type.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IEventService
    {
        void PostEvent(CoreEvent data);

        void SubscribeEvent(System.Type messageType, EventCallback callback);

        void UnsubscribeEvent(System.Type messageType, EventCallback callback);
    }
}
