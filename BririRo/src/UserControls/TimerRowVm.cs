/*
 * View model for one timer row, bound to a PPM text, a slider position and an RPM label. Each
 * setter raises PropertyChanged under its own property name. Percent and PercentLabel are computed
 * from the slider value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BririRo.UserControls
{
	internal class TimerRowVm : INotifyPropertyChanged
	{
		/// <summary>
		/// GetPulsePerMinute returns inputs up to 1000 unchanged, so SliderMin is 1. 64900 goes
		/// through the linear map: 2060/9000 × 63900 + 1700 = 16326.
		/// </summary>
		internal static readonly int SliderMin = ConfigFormHelper.GetPulsePerMinute(1);
		internal static readonly int SliderMax = ConfigFormHelper.GetPulsePerMinute(64900);

		private string _ppm;
		private string _rpmLabel;
		private int _sliderPpm;
		private readonly int _maxRpm;

		/// <summary>
		/// The cast truncates. For example, a slider value of 1000 gives 60.
		/// </summary>
		public int Percent { [MethodImpl(MethodImplOptions.NoInlining)] get => (int)(_sliderPpm * 0.06); }
		public string PercentLabel { [MethodImpl(MethodImplOptions.NoInlining)] get => $"{Percent}%"; }

		public string RpmLabel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _rpmLabel;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _rpmLabel = value; OnPropertyChanged(); }
		}

		public string Ppm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _ppm;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ppm = value; OnPropertyChanged(); }
		}

		public int SliderPpm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _sliderPpm;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sliderPpm = value; OnPropertyChanged(); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged([CallerMemberName] string name = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TimerRowVm(int percent, ushort ppm, int maxRpm)
		{
			Ppm = ppm.ToString();
			_maxRpm = maxRpm;
			// The text and the slider both start at the given ppm, and RpmLabel stays null.
			SliderPpm = ppm;
		}
	}
}
