/*
 * Proxy kinds are numbered from 1, so zero matches no member.
 */
namespace EnterpriseDT.Net.Proxy
{
  public enum ProxyType
  {
    NoProxy = 1,
    Http = 2,
    Socks4 = 3,
    Socks4A = 4,
    Socks5 = 5
  }
}
