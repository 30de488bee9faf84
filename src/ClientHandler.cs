/*
 * Implements Packet.IHandler with every method body empty, the constructor included, so each send
 * or set call returns at once whatever its arguments, even null, and no packet, text, key or pair
 * is sent or stored.
 */
using UnityEngine;

public class ClientHandler : Packet.IHandler
{
    public ClientHandler()
    {
    }

    public void SendMessage(Packet message)
    {
    }

    public void SendPacket(Packet packet)
    {
    }

    public void SendPacketWithTag(string tag, Packet.Kind kind)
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

    public void SetMessage(Packet message)
    {
    }

    public void SetPacket(Packet packet)
    {
    }

    public void SetPacketWithTag(string tag, Packet.Kind kind)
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
