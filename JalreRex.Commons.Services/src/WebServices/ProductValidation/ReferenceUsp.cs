namespace JalreRex.Commons.Services.WebServices.ProductValidation
  {
  using System.CodeDom.Compiler;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using System.ServiceModel;

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [DebuggerStepThroughAttribute]
  [MessageContractAttribute(IsWrapped = false)]
  public class DameStatusPagoRequest
    {
    [MessageBodyMemberAttribute(Name = "DameStatusPago", Namespace = "http://webservice.example/", Order = 0)]
    public DameStatusPagoRequestBody Body;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoRequest()
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoRequest(DameStatusPagoRequestBody Body)
      {
      this.Body = Body;
      }
    }

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [DebuggerStepThroughAttribute]
  [DataContractAttribute(Namespace = "http://webservice.example/")]
  public class DameStatusPagoRequestBody
    {
    [DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
    public string sChipSerial;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoRequestBody()
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoRequestBody(string sChipSerial)
      {
      this.sChipSerial = sChipSerial;
      }
    }

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [DebuggerStepThroughAttribute]
  [MessageContractAttribute(IsWrapped = false)]
  public class DameStatusPagoResponse
    {
    [MessageBodyMemberAttribute(Name = "DameStatusPagoResponse", Namespace = "http://webservice.example/", Order = 0)]
    public DameStatusPagoResponseBody Body;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoResponse()
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoResponse(DameStatusPagoResponseBody Body)
      {
      this.Body = Body;
      }
    }

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
  [DebuggerStepThroughAttribute]
  [DataContractAttribute(Namespace = "http://webservice.example/")]
  public class DameStatusPagoResponseBody
    {
    [DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
    public string DameStatusPagoResult;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoResponseBody()
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DameStatusPagoResponseBody(string DameStatusPagoResult)
      {
      this.DameStatusPagoResult = DameStatusPagoResult;
      }
    }

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [DebuggerStepThroughAttribute]
  public class Service1SoapClient : ClientBase<Service1Soap>, Service1Soap
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Service1SoapClient()
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Service1SoapClient(string endpointConfigurationName)
      : base(endpointConfigurationName)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Service1SoapClient(string endpointConfigurationName, string remoteAddress)
      : base(endpointConfigurationName, remoteAddress)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Service1SoapClient(string endpointConfigurationName, EndpointAddress remoteAddress)
      : base(endpointConfigurationName, remoteAddress)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Service1SoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
      : base(binding, remoteAddress)
      {
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    DameStatusPagoResponse Service1Soap.DameStatusPago(DameStatusPagoRequest request)
      {
      return null;
      }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string DameStatusPago(string sChipSerial)
      {
      return null;
      }
    }
  }
