internal sealed class SessionToken {
    private string id;
    private byte[] data;
    private byte[] signature;
    
    public SessionToken() {
    }
}
