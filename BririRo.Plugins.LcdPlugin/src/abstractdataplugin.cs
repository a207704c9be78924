/*
 * Base for plugins that push data to the LCD service on a timer. Initialize resets the group and
 * the interval. If CoreServices.LcdStudioService is still null, it runs DelayedInitalize through a
 * temporary timer; otherwise it runs it at once. That step registers UpdatePooled when the
 * interval is positive and then sets Running. UpdatePooled waits on Running before it calls the
 * subclass's UpdateData. Unload clears bRunning and removes both timers.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;


namespace BririRo.Plugins.LcdPlugin {
    abstract class AbstractDataPlugin : AbstractPlugin {
        public int Group {
            get { return _Group; }
        }

        public int UpdateInterval {
            get { return _UpdateInterval; }
            // The old registration is removed before the new one is added, so changing the
            // interval replaces the timer instead of adding a second one.
            set { 
                _UpdateInterval = value;
                CoreServices.TimerService.RemoveUpdateTimer(UpdatePooled);
                CoreServices.TimerService.AddUpdateTimer(UpdatePooled, this, value, _Group);
            }
        }
       
        private readonly ManualResetEvent Running = new ManualResetEvent(false);


        private int _Group;
        private int _UpdateInterval;
        private bool bRunning = false;
       

        public abstract void RegisterData(IDataService ds);

        public abstract void UpdateData(IDataService ds);

        void DelayedInitalize(object param)
        {
            // If Unload ran before the temporary timer fired, nothing is registered and Running
            // stays unset.
            if (!bRunning)
            {
                return;
            }

            if (UpdateInterval > 0)
            {
                //Registrieren....
                CoreServices.TimerService.AddUpdateTimer(UpdatePooled, this, UpdateInterval, _Group);
            }

            //Signalisieren das wir laden sollen...
            Running.Set();
        }

        public override void Initialize()
        {
            bRunning = true;
            _Group = CoreEnums.UNDEFINED_GROUP;
            _UpdateInterval = -1;

            if (CoreServices.LcdStudioService == null)
                //Im 2 Tick initalisieren.
                CoreServices.TimerService.AddTempTimer(DelayedInitalize, this, 66);
            else
                DelayedInitalize(null);
        }


        public override void Unload()
        {
            bRunning = false;
            CoreServices.TimerService.RemoveUpdateTimer(UpdatePooled);
            CoreServices.TimerService.RemoveTempTimer(DelayedInitalize);	//Initialize falls noch nicht aufgelaufen. (CoreServices.LcdStudioService == null)
            base.Unload();
        }		

        void UpdatePooled(object o)
        {
            // If the service has gone away, the update timer unregisters itself instead of
            // blocking.
            if (CoreServices.LcdStudioService == null)
            {
                CoreServices.TimerService.RemoveUpdateTimer(UpdatePooled);
                return;
            }
            // This blocks until DelayedInitalize signals. The shown code never resets Running, so
            // later ticks pass straight through.
            Running.WaitOne();
            UpdateData(CoreServices.LcdStudioService);
        }
    }
}
