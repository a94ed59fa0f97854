namespace Opus.Gantt
{
    /// <summary>
    /// Tramo de trabajo de un día: empieza a la hora Start (horas desde la medianoche) y dura Duration horas.
    /// </summary>
    public class DaytimeInterval
    {
        /// <summary>Horario de un día no laborable: ningún tramo.</summary>
        public static readonly DaytimeInterval[] NonWorkingDay = new DaytimeInterval[0];

        public DaytimeInterval(double start, double duration)
        {
            Start = start;
            Duration = duration;
        }

        public double Start { get; }

        public double Duration { get; }

        public double End => Start + Duration;
    }
}
