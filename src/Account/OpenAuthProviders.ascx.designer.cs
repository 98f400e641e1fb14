namespace GALRINEX.Account {
    
    
    public partial class OpenAuthProviders {
    }
}
