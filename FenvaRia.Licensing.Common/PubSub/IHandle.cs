/*
 * Receives published messages; the in modifier lets base-type handlers accept derived messages.
 */
namespace FenvaRia.Licensing.Common.PubSub
{
    public interface IHandle<in TMessage>
    {
        void Handle(TMessage message);
    }
}
