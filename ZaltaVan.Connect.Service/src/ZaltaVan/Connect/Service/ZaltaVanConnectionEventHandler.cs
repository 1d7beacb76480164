/*
 * Delegate for connection events, passing only the connection as an untyped object.
 */
namespace ZaltaVan.Connect.Service;

public delegate void ZaltaVanConnectionEventHandler(object connection);
