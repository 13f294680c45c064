/*
 * Enumerates a customer's bankruptcy status: none, discharged or current.
 */
namespace DALVORO.Core
{
    public enum DalvoroCustomerBankruptcyType
    {
        None,
        Discharged,
        Current
    }
}
