/*
 * Holds one record's values as public read/write properties, with no logic, checks or links
 * between fields. Every value is set directly by whatever code creates or reads the object.
 */
using System;
using System.Runtime;

namespace Opus.Exportador2010.Cms.Domain
{
  /// <summary>
  /// Mutable and unvalidated, so any combination of values, including inconsistent ones, can be
  /// stored.
  /// </summary>
  public class TablaP
  {
    /// <summary>
    /// An int left unset reads as 0, which is not distinguishable from a real stored 0.
    /// </summary>
    public int Oid { get; set; }
    public int Prefijo { get; set; }     
    /// <summary>
    /// The string properties stay null until assigned; nothing here turns null into an empty
    /// string.
    /// </summary>
    public String Nombre { get; set; }     
    public String Unidad { get; set; }     
    public String Basico { get; set; }     
    public String Fsr_minimo { get; set; }     
    /// <summary>
    /// The decimal properties default to 0 and accept any decimal value, including negatives.
    /// </summary>
    public decimal Precio { get; set; }     
    public decimal Fsr { get; set; }     
    /// <summary>
    /// If never assigned, this holds DateTime.MinValue rather than null, since DateTime is a value
    /// type.
    /// </summary>
    public DateTime Fecha { get; set; }     
    public decimal Materiales { get; set; }     
    public decimal Mano_deo { get; set; }     
    public decimal Herramient { get; set; }     
    public decimal Equipo { get; set; }     
    public String Marca1 { get; set; }     
    public String Marca2 { get; set; }     
    public String Marca3 { get; set; }     
    public String Marca4 { get; set; }     
    public String Marca5 { get; set; }     
    public String Marca6 { get; set; }     
    public String Descripcio { get; set; }     
    public String Comentario { get; set; }     
    public String Claveusuar { get; set; }     
    public String Archifoto { get; set; }     
    public decimal Acumulador { get; set; }     
    public decimal Sal_base { get; set; }     
    public decimal Punit { get; set; }     
    public decimal Auxiliares { get; set; }     
    public String Desccorta { get; set; }     
    public decimal Totalmn { get; set; }     
    public decimal Totalme { get; set; }     
    public String Catfsr { get; set; }     
    public String Ele_grupo { get; set; }     
    public String Ele_refbas { get; set; }     
    public decimal Ele_relbas { get; set; }     
    public decimal Punitmn { get; set; }     
    public decimal Punitme { get; set; }     
    public decimal TaxedSalary { get; set; }     
    public decimal Pbasemn { get; set; }     
    public decimal ValueA { get; set; }     
    public decimal ValueB { get; set; }     
    public decimal ValueC { get; set; }     
    public decimal Pbaseme { get; set; }     
    public decimal ValueD { get; set; }     
    public decimal ValueE { get; set; }     
    public decimal ValueF { get; set; }     
    public decimal Peso { get; set; }     
    public decimal CtdMob { get; set; }     
    public String Wbs { get; set; }     
    public String WbsSecondary { get; set; }     
    public String Clv_bdopus { get; set; }     
    public String Clv_provee { get; set; }     
    /// <summary>
    /// Both flags start as false until set.
    /// </summary>
    public Boolean Perse { get; set; }     
    public Boolean Porgen { get; set; }     
    /// <summary>
    /// Sets nothing, so every property keeps its type's default until assigned through a setter or
    /// an object initializer.
    /// </summary>
    public TablaP()
    {
    }
  } // @class
} // @namespace
