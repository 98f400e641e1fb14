namespace GALRINEX.Account {
    
    
    public partial class Lockout {
    }
}
