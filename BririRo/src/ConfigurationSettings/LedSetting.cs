using System;
using System.Globalization;
using System.Xml.Serialization;
using BririRo.Common;
using BririRo.Common.Data;
namespace BririRo.ConfigurationSettings;

/// <summary>
/// One shift-light LED: a data item tested by a criterion, and with Operator And a second data
/// item tested by a second one, plus its blinking: the row's Blink (ProShiftLight), a fixed rate
/// (BlinkRateMs) or the fast, normal and slow blink rules (Condition).
/// </summary>
[Serializable]
public class LedSetting : IComparable<LedSetting>
{
  private string name;
  private Byte order;
  private byte byteIndex;
  private byte bitIndex;
  private DataItemsProShift? data;
  private string unit;
  private CriteriaProShift criteria;
  private double? minCriteriaValue;
  private double? maxCriteriaValue;
  private double displayedValue;
  private DataItemsProShift data2;
  private string unit2;
  private CriteriaProShift criteria2;
  private double? minCriteriaValue2;
  private double? maxCriteriaValue2;
  private double displayedValue2;
  private bool enabled;
  private bool alt;
  private ProShiftLight proShiftLight;
  private int blinkRateMs;
  /// <summary>
  /// The @ prefix lets the keyword operator serve as a field name.
  /// </summary>
  private LogicOperatorProShift @operator;
  private ProShiftBlinkingSettings slowBlinkSettings = new ProShiftBlinkingSettings();
  private ProShiftBlinkingSettings normBlinkSettings = new ProShiftBlinkingSettings();
  private ProShiftBlinkingSettings fastBlinkSettings = new ProShiftBlinkingSettings();

  /// <summary>
  /// Kept public and parameterless so XmlSerializer can create the object on load; the other
  /// constructor alone would prevent that.
  /// </summary>
  public LedSetting()
  {
  }

  public LedSetting(
    string name,
    byte order,
    byte byteIndex,
    byte bitIndex,
    DataItemsProShift dataItem,
    CriteriaProShift criteria1,
    double criteriaValue1,
    double displayedValue1,
    string displayedUnit)
  {
    Name = name;
    Order = order;
    ByteIndex = byteIndex;
    BitIndex = bitIndex;
    Data = dataItem;
    Criteria = criteria1;
    MinCriteriaValue = criteriaValue1;
    DisplayedValue = displayedValue1;
    Unit = displayedUnit;
    Enabled = true;
  }

  public string Name
  {
      get => name;
      set => name = value;
  }

  public Byte Order
  {
      get => order;
      set => order = value;
  }

  public byte ByteIndex
  {
      get => byteIndex;
      set => byteIndex = value;
  }

  public byte BitIndex
  {
      get => bitIndex;
      set => bitIndex = value;
  }

  /// <summary>
  /// XmlSerializer names elements after public properties, so renaming one leaves values saved
  /// under the old name unread.
  /// </summary>
  public DataItemsProShift? Data
  {
    get => data;
    set => data = value;
  }

  /// <summary>
  /// The unit the criterion values are given in ("%" with RpmPercentage, FuelPerc).
  /// </summary>
  public string Unit
  {
      get => unit;
      set => unit = value;
  }

  public CriteriaProShift Criteria
  {
    get => criteria;
    set => criteria = value;
  }

  /// <summary>
  /// The criterion's value; with In and OutSide the low end of the range.
  /// </summary>
  public double? MinCriteriaValue
  {
      get => minCriteriaValue;
      set => minCriteriaValue = value;
  }

  /// <summary>
  /// The high end of the range of In and OutSide.
  /// </summary>
  public double? MaxCriteriaValue
  {
      get => maxCriteriaValue;
      set => maxCriteriaValue = value;
  }

  public double DisplayedValue
  {
      get => displayedValue;
      set => displayedValue = value;
  }

  public CriteriaProShift Criteria2
  {
    get => criteria2;
    set => criteria2 = value;
  }

  public DataItemsProShift Data2
  {
    get => data2;
    set => data2 = value;
  }

  public string Unit2
  {
      get => unit2;
      set => unit2 = value;
  }

  public double? MinCriteriaValue2
  {
      get => minCriteriaValue2;
      set => minCriteriaValue2 = value;
  }

  public double? MaxCriteriaValue2
  {
      get => maxCriteriaValue2;
      set => maxCriteriaValue2 = value;
  }

  public double DisplayedValue2
  {
      get => displayedValue2;
      set => displayedValue2 = value;
  }

  public LogicOperatorProShift Operator
  {
    get => @operator;
    set => @operator = value;
  }

  public ProShiftBlinkingSettings SlowBlinkSettings
  {
      get => slowBlinkSettings;
      set => slowBlinkSettings = value;
  }

  public ProShiftBlinkingSettings NormBlinkSettings
  {
      get => normBlinkSettings;
      set => normBlinkSettings = value;
  }

  public ProShiftBlinkingSettings FastBlinkSettings
  {
      get => fastBlinkSettings;
      set => fastBlinkSettings = value;
  }

  /// <summary>
  /// A disabled LED stays off.
  /// </summary>
  public bool Enabled
  {
      get => enabled;
      set => enabled = value;
  }

  /// <summary>
  /// Whether the LED's row is drawn in the alternate colour.
  /// </summary>
  public bool Alt
  {
      get => alt;
      set => alt = value;
  }

  public ProShiftLight ProShiftLight
  {
      get => proShiftLight;
      set => proShiftLight = value;
  }

  /// <summary>
  /// Blinking in milliseconds on, then as many off: 250 fast, 500 normal, 1000 slow; 0 only as
  /// the row's Blink asks (at 500); -1 as the first met of the fast, normal and slow rules asks.
  /// </summary>
  public int BlinkRateMs
  {
      get => blinkRateMs;
      set => blinkRateMs = value;
  }

  /// <summary>
  /// The fast, normal and slow blink rules, in that order.
  /// </summary>
  [Newtonsoft.Json.JsonIgnore]
  public ProShiftBlinkingSettings[] Condition => new[] { FastBlinkSettings, NormBlinkSettings, SlowBlinkSettings };

  public int CompareTo(LedSetting other)
  {
    return ByteIndex.CompareTo(other.ByteIndex);
  }

  /// <summary>
  /// Sets the LED's bit (BitIndex of byte ByteIndex) when it is lit now, else clears it.
  /// </summary>
  internal void Evaluate(IBririRoData bririRoData, byte[] buff)
  {
    bool lit = Enabled
      && IsMet(bririRoData, Data ?? DataItemsProShift.None, Unit, Criteria, MinCriteriaValue, MaxCriteriaValue)
      && (Operator != LogicOperatorProShift.And || IsMet(bririRoData, Data2, Unit2, Criteria2, MinCriteriaValue2, MaxCriteriaValue2));
    int blinkMs = lit ? BlinkMs(bririRoData) : 0;
    if (lit && (blinkMs == 0 || (Environment.TickCount & int.MaxValue) / blinkMs % 2 == 0))
      buff[ByteIndex] = (byte)(buff[ByteIndex] | (1 << BitIndex));
    else
      buff[ByteIndex] = (byte)(buff[ByteIndex] & ~(1 << BitIndex));
  }

  /// <summary>
  /// The blink rate the LED has now (0: steady).
  /// </summary>
  private int BlinkMs(IBririRoData bririRoData)
  {
    if (BlinkRateMs > 0)
      return BlinkRateMs;
    if (BlinkRateMs < 0)
    {
      int[] rates = { 250, 500, 1000 };
      for (int i = 0; i < rates.Length; i++)
        if (CheckBlinkConditions(Condition[i], bririRoData))
          return rates[i];
    }
    return ProShiftLight?.Blink == true ? 500 : 0;
  }

  /// <summary>
  /// A blink rule is met when it is not BlinkNever and its first data item meets its first
  /// criterion, joined by its Operator with the second.
  /// </summary>
  private static bool CheckBlinkConditions(ProShiftBlinkingSettings blinkSettings, IBririRoData bririRoData)
  {
    if (blinkSettings == null || blinkSettings.BlinkNever)
      return false;
    bool first = IsMet(bririRoData, blinkSettings.Var1, null, blinkSettings.Criteria1, blinkSettings.CriteriaValue1, null);
    bool second = IsMet(bririRoData, blinkSettings.Var2, null, blinkSettings.Criteria2, blinkSettings.CriteriaValue2, null);
    switch (blinkSettings.Operator)
    {
      case LogicOperatorProShift.And: return first && second;
      case LogicOperatorProShift.Or: return first || second;
      default: return first;
    }
  }

  /// <summary>
  /// The item's value (that of the relay data item of the same name, else the IBririRoData member
  /// of that name), in the given unit, against the criterion; no item is never met.
  /// </summary>
  private static bool IsMet(IBririRoData bririRoData, DataItemsProShift item, string unit, CriteriaProShift criteria, double? min, double? max)
  {
    if (item == DataItemsProShift.None)
      return false;
    DataItemsRelayController relayItem;
    double value = Conversions.ConvertFromSiToUnit(Enum.TryParse(item.ToString(), out relayItem)
      ? bririRoData.GetRelayDataRealValue(relayItem)
      : bririRoData.GetValue<double>(item.ToString()), unit);
    double low = min ?? 0;
    double high = max ?? 0;
    switch (criteria)
    {
      case CriteriaProShift.Equals: return value == low;
      case CriteriaProShift.GreaterThan: return value > low;
      case CriteriaProShift.SmallerThan: return value < low;
      case CriteriaProShift.GreaterThanEqual: return value >= low;
      case CriteriaProShift.SmallerThanEqual: return value <= low;
      case CriteriaProShift.In: return value >= low && value <= high;
      case CriteriaProShift.OutSide: return value < low || value > high;
    }
    return false;
  }

  /// <summary>
  /// One line of the CSV export (ending with a line break): data item, unit, criterion, low and
  /// high values, operator, the same five for the second criterion, alternate, blink, enabled,
  /// blink rate. Empty values are no value.
  /// </summary>
  public string ToCsv()
  {
    return string.Join(",", Data, Unit, Criteria, Number(MinCriteriaValue), Number(MaxCriteriaValue), Operator,
      Data2, Unit2, Criteria2, Number(MinCriteriaValue2), Number(MaxCriteriaValue2),
      Alt, ProShiftLight?.Blink == true, Enabled, BlinkRateMs) + Environment.NewLine;
  }

  /// <summary>
  /// The LED of a ToCsv line; missing or empty fields keep their defaults.
  /// </summary>
  public static LedSetting FromCsv(string line)
  {
    string[] fields = (line ?? "").Split(',');
    string Field(int index) => index < fields.Length ? fields[index].Trim() : "";
    T Parse<T>(int index) where T : struct => Enum.TryParse(Field(index), out T value) ? value : default(T);
    double? Value(int index) => double.TryParse(Field(index), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : (double?)null;
    return new LedSetting
    {
      Data = Field(0) == "" ? (DataItemsProShift?)null : Parse<DataItemsProShift>(0),
      Unit = Field(1) == "" ? null : Field(1),
      Criteria = Parse<CriteriaProShift>(2),
      MinCriteriaValue = Value(3),
      MaxCriteriaValue = Value(4),
      Operator = Parse<LogicOperatorProShift>(5),
      Data2 = Parse<DataItemsProShift>(6),
      Unit2 = Field(7) == "" ? null : Field(7),
      Criteria2 = Parse<CriteriaProShift>(8),
      MinCriteriaValue2 = Value(9),
      MaxCriteriaValue2 = Value(10),
      Alt = Field(11) == bool.TrueString,
      ProShiftLight = new ProShiftLight { Blink = Field(12) == bool.TrueString },
      Enabled = Field(13) == bool.TrueString,
      BlinkRateMs = int.TryParse(Field(14), out int blinkRateMs) ? blinkRateMs : 0
    };
  }

  private static string Number(double? value) => value?.ToString("R", CultureInfo.InvariantCulture) ?? "";
}

/// <summary>
/// The LED row's blinking.
/// </summary>
[Serializable]
public class ProShiftLight
{
  public bool Blink { get; set; }
}
