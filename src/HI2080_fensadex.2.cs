using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

internal class HI2080_fensadex<TChannel> : IDisposable where TChannel : class
{
    private readonly ChannelFactory<TChannel> esk;

    private TChannel esl;

    private TChannel awn
    {
        get { return esl; }
        set { esl = value; }
    }

    protected internal HI2080_fensadex(ChannelFactory<TChannel> be)
    {
        this.esk = be;
        qky();
    }

    protected void qky()
    {
        awn = esk.CreateChannel();
    }

    protected void qkz()
    {
        awo.Abort();
    }

    protected TResult qla<TResult>(Func<TChannel, TResult> bf)
    {
        return bf(awn);
    }

    public void qlb(Action<TChannel> bg)
    {
        qvw(channel => {
            bg(channel);
            return 0; });
    }

    public virtual TResult qvw<TResult>(Func<TChannel, TResult> ny)
    {
        try
        {
            return qla(ny);
        }
        catch
        {
            qkz();
            throw;
        }
    }

    private ICommunicationObject awo
    {
        get { return (ICommunicationObject)awn; }
    }

    public void Dispose()
    {
        try
        {
            awo.Close();
        }
        finally
        {
            esk.Close();
        }
    }
}
