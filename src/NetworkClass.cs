/*
 * Address classes; LOOPBACK sits between A and B in value order.
 */
namespace CalcSubnet
{
    public enum NetworkClass
    {
        A = 1,
        LOOPBACK = 2,
        B = 3,
        C = 4,
        D = 5,
        E = 6
    }
}
