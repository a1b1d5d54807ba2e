/// <summary>
/// A data-contract token with id, data and signature members, deserialized from the session-open
/// reply and sent back as a request header.
/// </summary>
[System.Runtime.Serialization.DataContract(Namespace = "http://srv.example/Norrovo.Distributor")]
internal sealed class SessionToken {
    [System.Runtime.Serialization.DataMember]
    private string id;
    [System.Runtime.Serialization.DataMember]
    private byte[] data;
    [System.Runtime.Serialization.DataMember]
    private byte[] signature;
    
    public SessionToken() {
    }
}
