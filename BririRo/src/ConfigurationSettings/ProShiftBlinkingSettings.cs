/*
 * Holds one blink rule for a shift-light LED. LedSetting keeps three of these (fast, normal and
 * slow) and, when its BlinkRateMs is negative, tries them in that order. A rule is met only when
 * BlinkNever is false and Var1 tested by Criteria1 against CriteriaValue1, joined through Operator
 * with Var2 tested by Criteria2 against CriteriaValue2, holds. A data item of None never meets its
 * criterion.
 */
using System;
namespace BririRo.ConfigurationSettings;

[Serializable]
public class ProShiftBlinkingSettings
{
  private bool blinkAlways;
  private bool blinkNever;
  private BlinkModeProShift blinkMode;
  private CriteriaProShift criteria;
  private double criteriaValue;
  private double displayedValue;
  private CriteriaProShift criteria2;
  private double criteriaValue2;
  private double displayedValue2;
  private LogicOperatorProShift @operator;
  private string unit;
  private DataItemsProShift var1;
  private DataItemsProShift var2;

  public bool BlinkAlways
  {
      get => blinkAlways;
      set => blinkAlways = value;
  }

  /// <summary>
  /// This is checked first. When it is set, the rule counts as not met, so the next slower rule or
  /// the row's Blink decides.
  /// </summary>
  public bool BlinkNever
  {
      get => blinkNever;
      set => blinkNever = value;
  }

  public BlinkModeProShift BlinkMode
  {
    get => blinkMode;
    set => blinkMode = value;
  }

  public CriteriaProShift Criteria1
  {
    get => criteria;
    set => criteria = value;
  }

  public double CriteriaValue1
  {
      get => criteriaValue;
      set => criteriaValue = value;
  }

  public double DisplayedValue1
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

  /// <summary>
  /// And needs both criteria and Or needs either; any other value tests only the first, and Var2
  /// then has no effect.
  /// </summary>
  public LogicOperatorProShift Operator
  {
    get => @operator;
    set => @operator = value;
  }

  public string Unit
  {
      get => unit;
      set => unit = value;
  }

  /// <summary>
  /// The data item the first criterion tests.
  /// </summary>
  public DataItemsProShift Var1
  {
      get => var1;
      set => var1 = value;
  }

  /// <summary>
  /// The data item the second criterion tests.
  /// </summary>
  public DataItemsProShift Var2
  {
      get => var2;
      set => var2 = value;
  }
}
