/*
 * Orders motor scale steps by their ScaleStepValue, smallest first.
 */
using System.Collections.Generic;
using BririRo.Plugins.Hardware.X27MotorsPlugin.ConfigurationForm;

namespace BririRo.Plugins.Hardware.X27MotorsPlugin
{
  internal class RowControlComparer : IComparer<MotorScaleStep>
  {
    public int Compare(MotorScaleStep x, MotorScaleStep y)
    {
      // A negative difference puts x before y.
      return (int) (x.ScaleStepValue - y.ScaleStepValue);
    }
  }
}
