using UnityEngine;

/// <summary>
/// Every method here has an empty body, so calls send or store nothing and report no error.
/// </summary>
public class ClientHandler : hi.a
{
    public ClientHandler()
    {
    }

    public void SendMessage(hi message)
    {
    }

    public void SendPacket(hi packet)
    {
    }

    public void SendPacketWithTag(string tag, hi.b kind)
    {
    }

    public void SendToken(string token)
    {
    }

    public void SendText(string text)
    {
    }

    public void SendKey(string key)
    {
    }

    public void SendPair(string first, string second)
    {
    }

    public void SetMessage(hi message)
    {
    }

    public void SetPacket(hi packet)
    {
    }

    public void SetPacketWithTag(string tag, hi.b kind)
    {
    }

    public void SetName(string name)
    {
    }

    public void SetKey(string key)
    {
    }

    public void SetText(string text)
    {
    }

    public void SetPair(string first, string second)
    {
    }


}
