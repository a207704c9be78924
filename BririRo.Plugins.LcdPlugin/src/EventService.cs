/*
 * Delivers posted events asynchronously to callbacks subscribed by event type. PostEvent queues an
 * event and signals a background thread that Initialize starts. That thread takes all queued
 * events at once and calls the callback registered for each event's type, so callbacks run on that
 * thread, in posting order. Subscriptions for one type are combined into a single multicast
 * delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace BririRo.Plugins.LcdPlugin
{
	class EventService : AbstractLcdStudioService, IEventService
	{
		/// <summary>
		/// Initialize must set this before the thread starts, or the loop exits at once. The thread
		/// is a background thread, so it does not keep the process alive.
		/// </summary>
		bool _bRunning;
		/// <summary>
		/// Counts event types that got their first subscriber; later subscriptions to the same type
		/// leave it unchanged.
		/// </summary>
		private int _Subscriptions;
		private int _UnSubscriptions;
		private readonly Queue EventQueue = new Queue();
		private readonly IDictionary<Type, EventCallback> EventTable = new Dictionary<Type, EventCallback>();
		private readonly ManualResetEvent evtNewData = new ManualResetEvent(false);

        private void EventThreadFunc()
		{
			Array aEvents;

			while (_bRunning)
			{
				// wait for new data event
				evtNewData.WaitOne();

				if (!_bRunning)
				{
					return;
				}

				lock (EventQueue)
				{
                    aEvents = EventQueue.ToArray();
				    EventQueue.Clear();
					evtNewData.Reset();

				}

				foreach (CoreEvent e in aEvents)
				{
					EventCallback etEvent;
					bool subscribed;
					// The exact runtime type is looked up, so subscribers to a base event type
					// never receive derived events. The table is read under its lock, as subscribe
					// and unsubscribe change it on other threads; the callbacks run outside it.
					lock (EventTable)
					{
						subscribed = EventTable.TryGetValue(e.GetType(), out etEvent);
					}
					if (subscribed)
					{
						etEvent(e);
					}
				}
			}
		}

        public override void Initialize()
		{
			_bRunning = true;

			Thread eventThread = new Thread(EventThreadFunc);
			eventThread.Priority = ThreadPriority.BelowNormal;
			eventThread.Name = "Event Thread";
			eventThread.IsBackground = true;
			eventThread.Start();

		}

        public void PostEvent(CoreEvent data)
		{
			lock (EventQueue)
			{
				EventQueue.Enqueue(data);
				evtNewData.Set();
			}
		}

        public void SubscribeEvent(Type MessageType, EventCallback callback)
		{
            lock (EventTable)
            {
                EventCallback Event;
                if (EventTable.TryGetValue(MessageType, out Event))
                {
                    // Combining keeps callbacks in subscription order, so a callback subscribed
                    // twice runs twice per event.
                    EventTable[MessageType] = Event + callback;
                }
                else
                {
                    EventTable.Add(MessageType, callback);
                    _Subscriptions += 1;
                }
            }
		}

        public override void Unload()
		{
		}

        public void UnsubscribeEvent(Type messageType, EventCallback callback)
		{
            lock (EventTable)
            {
                EventCallback Event;
                if (EventTable.TryGetValue(messageType, out Event))
				{
                    // Removes the last matching occurrence; a callback that is not in the list
                    // leaves the delegate unchanged. Only a type with no entry at all throws.
                    Event -= callback;
                    if (Event == null)
                        EventTable.Remove(messageType);
                    else
                        EventTable[messageType] = Event;
				}
				else
				{
					throw new Exception("Subscription Does Not Exist");
				}
            }
		}
	}
}
