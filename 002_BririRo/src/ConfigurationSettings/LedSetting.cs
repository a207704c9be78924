using System;
using System.Xml.Serialization;
using BririRo.Common.Data;
namespace BririRo.ConfigurationSettings;

/// <summary>
/// One shift-light LED: a data item tested by one or two threshold conditions joined by Operator,
/// plus slow, normal and fast blink rules.
/// </summary>
[Serializable]
public class LedSetting : IComparable<LedSetting>
{
  private string name;
  private Byte order;
  private byte byteIndex;
  private byte bitIndex;
  private DataItemsProShift data;
  private string displayedUnit;
  private CriteriaProShift criteria;
  private double criteriaValue;
  private double displayedValue;
  private CriteriaProShift criteria2;
  private double criteriaValue2;
  private double displayedValue2;
  /// <summary>
  /// The @ prefix lets the keyword operator serve as a field name.
  /// </summary>
  private LogicOperatorProShift @operator;
  private ProShiftBlinkingSettings slowBlinkSettings;
  private ProShiftBlinkingSettings normBlinkSettings;
  private ProShiftBlinkingSettings fastBlinkSettings;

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
  public DataItemsProShift Data
  {
    get => data;
    set => data = value;
  }

  public string DisplayedUnit
  {
      get => displayedUnit;
      set => displayedUnit = value;
  }

  public CriteriaProShift Criteria
  {
    get => criteria;
    set => criteria = value;
  }

  public double CriteriaValue
  {
      get => criteriaValue;
      set => criteriaValue = value;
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

  public double CriteriaValue2
  {
      get => criteriaValue2;
      set => criteriaValue2 = value;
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

  public int CompareTo(LedSetting other)
  {
    return 0;
  }

  internal void Evaluate(IBririRoData bririRoData, byte[] buff)
  {
  }

  private void EvaluateDoubleValue(double value, byte[] buff)
  {
  }

  private static bool CheckBlinkConditions(ProShiftBlinkingSettings blinkSettings, double value)
  {
    return true;
  }

  private void EvaluateFlagValue(bool value, byte[] buff)
  {
  }
}
