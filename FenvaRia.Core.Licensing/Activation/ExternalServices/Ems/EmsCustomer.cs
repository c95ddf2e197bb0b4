/*
 * Builds the XML request bodies that create an EMS customer and a contact from a first name, last
 * name and e-mail address. Both methods assemble an XElement tree from the constant element names
 * and return its string form. They share no state, so they can be called in any order.
 */
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public static class EmsCustomer
    {
        /// <summary>
        /// These names and values go into the XML verbatim as tag names or text, so changing one
        /// changes the payload the server receives.
        /// </summary>
        private const string mFalse = "false";
        private const string mBillingType = "billing";
        private const string mTrue = "true";
        private const string mDescriptionText = "Registered through Licensing Tool";
        private const string mIndType = "ind";
        private const string mDefault = "default";
        private const string mCustomer = "customer";
        private const string mType = "type";
        private const string mEnabled = "enabled";
        private const string mDescription = "description";
        private const string mCrmId = "crmId";
        private const string mRefId = "refId";
        private const string mPhone = "phone";
        private const string mFax = "fax";
        private const string mAddresses = "addresses";
        private const string mShippingSameAsBilling = "shippingSameAsBilling";
        private const string mAddress = "address";
        private const string mStreet = "street";
        private const string mCity = "city";
        private const string mState = "state";
        private const string mCountry = "country";
        private const string mZip = "zip";
        private const string mVendorId = "vendorId";
        private const string mDefaultContact = "defaultContact";
        private const string mFirstName = "firstName";
        private const string mMiddleName = "middleName";
        private const string mLastName = "lastName";
        private const string mLocale = "locale";
        private const string mEnLocale = "en";
        private const string mContact = "contact";
        private const string mEmailId = "emailId";

        /// <summary>
        /// Produces an individual ("ind"), enabled customer with the fixed description and one
        /// billing address flagged as the shipping address too. Its default contact is built from
        /// the arguments with locale "en". crmId, refId, phone, fax, vendorId, middleName and the
        /// address parts are sent as empty elements, which serialize as self-closing tags such as
        /// &lt;crmId /&gt;. A null argument adds no content, so it also yields an empty element.
        /// XElement escapes characters such as &amp; or &lt; in the arguments rather than letting
        /// them break the XML.
        /// </summary>
        public static string CreateCustomerPutData(string firstName, string lastName, string emailAddress)
        {
            XElement element = new XElement(mCustomer,
                new XElement(mType, mIndType),
                new XElement(mEnabled, mTrue),
                new XElement(mDescription, mDescriptionText),
                new XElement(mCrmId),
                new XElement(mRefId),
                new XElement(mPhone),
                new XElement(mFax),
                new XElement(mAddresses,
                    new XElement(mShippingSameAsBilling, mTrue),
                    new XElement(mAddress,
                        new XElement(mType, mBillingType),
                        new XElement(mStreet),
                        new XElement(mCity),
                        new XElement(mState),
                        new XElement(mCountry),
                        new XElement(mZip)
                        )),
                new XElement(mVendorId),
                new XElement(mDefaultContact,
                    new XElement(mEmailId, emailAddress),
                    new XElement(mFirstName, firstName),
                    new XElement(mMiddleName),
                    new XElement(mLastName, lastName),
                    new XElement(mLocale, mEnLocale)
                            ));
            // XElement.ToString returns indented XML without an XML declaration.
            return element.ToString();
        }

        public static string CreateContactPutData(string firstName, string lastName, string emailAddress)
        {
            XElement element = new XElement(mContact
                                            , new XElement(mEmailId, emailAddress)
                                            , new XElement(mFirstName, firstName)
                                            , new XElement(mMiddleName)
                                            , new XElement(mLastName, lastName)
                                            , new XElement(mLocale, mEnLocale)
                                            , new XElement(mEnabled, mTrue)
                ,new XElement(mDefault, mFalse)
                                            );
            return element.ToString();
        }
    }
}
