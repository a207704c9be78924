/*
 * Ties one display to a Designer and a Scheduler created for it, and announces the pairing to
 * event subscribers.
 */
namespace BririRo.Plugins.LcdPlugin
{
    class ManagedDisplay
    {
        private readonly Designer          _designer;
        private readonly AbstractDisplay    _display;
        private readonly Scheduler          _scheduler;

        public ManagedDisplay(AbstractDisplay display)
        {
            this._designer    = new Designer(display);
            this._display     = display;
            this._scheduler    = new Scheduler(display);

            // Posted after all fields are set, so subscribers receive a complete object, later, on
            // the event thread.
            ServiceStore.Instance.GetService<IEventService>().PostEvent(new DisplayCreatedEvent(this));
        }

        public void Unload()
        {
            _display.Unload();
            _designer.Stop();
            _scheduler.Unload();
        }

		#region Public Members
		public Designer Designer
		{
		    get { return _designer; }
		}

		public AbstractDisplay Display
		{
		    get { return _display; }
		}

		public Scheduler Scheduler
		{
		    get { return _scheduler; }
		}
		#endregion
	}
}
