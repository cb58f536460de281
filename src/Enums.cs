/// <summary>How a check action compares: two saved values, or a saved value against an entered one.</summary>
public enum compareMethod { TwoCounterValues, EnteredValue }

public enum compareBoolCondition { EqualTo, NotEqualTo }

public enum compareIntCondition { EqualTo, NotEqualTo, LessThan, LessThenEqual, MoreThan, MoreThanEqual }

/// <summary>What sets the ad trigger: leaving the scene.</summary>
public enum visitor2AdTriggers { scene }
