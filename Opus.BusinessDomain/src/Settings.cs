namespace Opus.BusinessDomain {
    
    internal sealed partial class Settings {
    }
}
