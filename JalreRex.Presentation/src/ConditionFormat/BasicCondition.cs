namespace JalreRex.Presentation.ConditionFormat
{
    /// <summary>
    /// A row format condition kept with its row presentation: the row takes the format when the
    /// value of TargetField equals Value.
    /// </summary>
    public class BasicCondition
    {
        public virtual string TargetField { get; set; }

        public virtual object Value { get; set; }
    }
}
