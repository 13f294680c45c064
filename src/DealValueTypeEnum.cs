namespace DALVORO.Core
{
    /// <summary>
    /// Keys for extra deal values; Undefined = 0 is the default for an unset value.
    /// </summary>
    public enum DealValueTypeEnum
    {
        Undefined = 0,
        amountSubjectToChicagoTransactionTax,//Chicago Transaction Tax Due on: $10.000.00
        transactionTaxCollected,
        
    }
}
