/*
 * Delegate type for events that pass a sender and a MyIpEventArgs.
 */
namespace ZaltaVan.Connect.Service.ExternalIp
{
    public delegate void MyIpEventHandler(object sender, MyIpEventArgs e);
}
