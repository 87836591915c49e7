/*
 * Every class here adds no member to BulkResponse, so each reads the same errors flag and list of
 * items, and picking one changes nothing in how a reply is parsed.
 */
namespace ShoperRestDataTypes
{
    // Odpowiedzi zasobu bulk, nazwane według zasobu, o który pytają zapytania cząstkowe.

    public class BulkProduct : BulkResponse
    {
    }

    /// <summary>
    /// Errors is true when any sub-request failed, even when the bulk call itself succeeds with
    /// 200, so each item's Code still has to be checked.
    /// </summary>
    public class BulkAddProduct : BulkResponse
    {
    }

    public class BulkProductImage : BulkResponse
    {
    }

    public class BulkCategory : BulkResponse
    {
    }

    public class BulkOrderProducts : BulkResponse
    {
    }

    public class BulkOptionGroup : BulkResponse
    {
    }

    public class BulkOption : BulkResponse
    {
    }

    public class BulkOptionValue : BulkResponse
    {
    }

    public class BulkAdditionalField : BulkResponse
    {
    }

    public class BulkGauge : BulkResponse
    {
    }

    public class BulkParcel : BulkResponse
    {
    }

    public class BulkStatus : BulkResponse
    {
    }

    public class BulkShipping : BulkResponse
    {
    }

    public class BulkPayment : BulkResponse
    {
    }

    public class BulkUnit : BulkResponse
    {
    }

    public class BulkProducer : BulkResponse
    {
    }

    public class BulkDelivery : BulkResponse
    {
    }

    public class BulkAttributeGroup : BulkResponse
    {
    }

    public class BulkAttribute : BulkResponse
    {
    }

    public class BulkProductStock : BulkResponse
    {
    }

    public class BulkOrder : BulkResponse
    {
    }
}
