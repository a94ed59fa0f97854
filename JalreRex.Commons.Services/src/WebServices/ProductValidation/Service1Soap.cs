using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace JalreRex.Commons.Services.WebServices.ProductValidation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.validation.example/", ConfigurationName="WebServices.ProductValidation.Service1Soap")]
    public interface Service1Soap
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.validation.example/DameStatusPago", ReplyAction="*")]
        DameStatusPagoResponse DameStatusPago(DameStatusPagoRequest request);
    }
}

#pragma warning restore 1591
