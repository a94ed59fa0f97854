/*
 * Holds one row of values as plain mutable fields, each exposed through a get/set property with no
 * checks, so nulls, negatives or zeros pass through unchanged. Construction runs the static
 * Initialize, which calls StartupGuard.DoNothing before the instance is returned.
 */
using Bootstrap;

namespace Opus.Exportador2010.Cms.Domain
{
    public partial class Tabla6
    {
        private int budgetId;
        private int budgetUnitId;
        private int budgetType;
        private string budgetLevel;
        private int budgetParentId;
        private int budgetVisible;
        private int budgetSign;
        private string budgetComment;
        private decimal quantity;
        private string mark;
        private decimal amount;
        private decimal scale;
        /// <summary>
        /// Nine cost values are separate decimal fields rather than an array, so each is reached
        /// only through its own property, Costo00 through Costo08.
        /// </summary>
        private decimal cost00;
        private decimal cost01;
        private decimal cost02;
        private decimal cost03;
        private decimal cost04;
        private decimal cost05;
        private decimal cost06;
        private decimal cost07;
        private decimal cost08;

        public int BudgetId { get => budgetId; set => budgetId = value; }
        /// <summary>
        /// Several property names differ from their backing fields; Pre_iduni, for example, reads
        /// and writes budgetUnitId.
        /// </summary>
        public int Pre_iduni { get => budgetUnitId; set => budgetUnitId = value; }
        public int BudgetType { get => budgetType; set => budgetType = value; }
        public string Pre_nivel { get => budgetLevel; set => budgetLevel = value; }
        public int Pre_idpad { get => budgetParentId; set => budgetParentId = value; }
        public int BudgetVisible { get => budgetVisible; set => budgetVisible = value; }
        public int Pre_signo { get => budgetSign; set => budgetSign = value; }
        public string BudgetComment { get => budgetComment; set => budgetComment = value; }
        public decimal Cantidad { get => quantity; set => quantity = value; }
        public string Marca { get => mark; set => mark = value; }
        public decimal Importe { get => amount; set => amount = value; }
        public decimal Escala { get => scale; set => scale = value; }
        public decimal Costo00 { get => cost00; set => cost00 = value; }
        public decimal Costo01 { get => cost01; set => cost01 = value; }
        public decimal Costo02 { get => cost02; set => cost02 = value; }
        public decimal Costo03 { get => cost03; set => cost03 = value; }
        public decimal Costo04 { get => cost04; set => cost04 = value; }
        public decimal Costo05 { get => cost05; set => cost05 = value; }
        public decimal Costo06 { get => cost06; set => cost06 = value; }
        public decimal Costo07 { get => cost07; set => cost07 = value; }
        public decimal Costo08 { get => cost08; set => cost08 = value; }

        /// <summary>
        /// No field is assigned here, so a new instance holds zero in every number and null in both
        /// strings until set.
        /// </summary>
        public Tabla6()
        {
            Initialize();
        }

        /// <summary>
        /// Being internal and static, this can also run without an instance from anywhere in the
        /// same assembly.
        /// </summary>
        internal static void Initialize()
        {
            StartupGuard.DoNothing();
        }
    }
}
