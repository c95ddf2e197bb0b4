/*
 * String extension methods that build and read the XML exchanged in activation, login and
 * license-key requests. Each parser loads the text into an XDocument and walks fixed child
 * elements from the root. A missing element raises a NullReferenceException, which is turned into
 * an ArgumentException naming the expected node. Malformed XML, null input and failed numeric
 * conversions are not caught and reach the caller as their own exceptions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices
{
    public static class ProtocolExtensions
    {
        private const string mC2VAttributeName = "C2V";
        private const string mActivationoutput = "activationOutput";
        private const string mActivationstring = "activationString";
        private const string mActivationattribute = "activationAttribute";
        private const string mAttributevalue = "attributeValue";
        private const string mAttributename = "attributeName";
        private const string mActivationinput = "activationInput";
        private const string mActivation = "activation";
        private const string mRegistrationRequired = "regRequired";
        private const string mCustomerEmail = "customerEmail";
        private const string mHaspscope = "haspscope";
        private const string mHasp = "hasp";
        private const string mVersion = "version";
        private const string mIgnorePendingUpdates = "ignorePendingUpdate";
        private const string mIgnorePendingUpdatesEnabled = "true";

        public static string CreateFingerPrintPostData(this string fingerPrint)
        {
            // Produces activation > activationInput, which holds an activationAttribute and then
            // ignorePendingUpdate set to true. The activationAttribute carries the fingerprint as
            // attributeValue, wrapped in CDATA, and C2V as attributeName; the CDATA keeps the
            // fingerprint's own XML markup unescaped.
            return new XElement(mActivation,
                new XElement(mActivationinput,
                    new XElement(mActivationattribute,
                        new XElement(mAttributevalue, new XCData(fingerPrint)),
                        new XElement(mAttributename, mC2VAttributeName)),
                        new XElement(mIgnorePendingUpdates, mIgnorePendingUpdatesEnabled))).ToString();
        }

        public static string ParseVendorToCustomerResponseData(this string vendorToCustomer)
        {
            try
            {
                return LoadFromString(vendorToCustomer).Root.Element(mActivationoutput).Element(mActivationstring).Value;
            }
            catch (NullReferenceException)
            {
                throw new ArgumentException("The argument has not the \"" + mActivationoutput + "\" and/or \"" + mActivationstring + "\" node");
            }
        }

        public static RegistrationRequiringLevel ParseRegistrationRequiringLevel(this string loginResponse)
        {
            try
            {
                // The node text goes through Convert.ToInt16 and a plain enum cast, so "1" becomes
                // level 1. Numbers that fit in a short but match no defined level pass through
                // unchecked, and text outside the short range throws OverflowException.
                return (RegistrationRequiringLevel)Convert.ToInt16(LoadFromString(loginResponse).Root.Element(mRegistrationRequired).Value);
            }
            catch (NullReferenceException)
            {
                throw new ArgumentException("The argument has not the \"" + mRegistrationRequired + "\" node");
            }
        }

        public static string AddCustomerEmailToProductKeyInformationData(this string productKeyInformationData, string customerEmail)
        {
            try
            {
                var document = LoadFromString(productKeyInformationData);
                // Replaces the content of the existing customerEmail element; when that element is
                // absent, the NullReferenceException is mapped below. The returned text comes from
                // XDocument.ToString, which leaves out any XML declaration.
                document.Root.Element(mCustomerEmail).SetValue(customerEmail);
                return document.ToString();
            }
            catch (NullReferenceException)
            {
                throw new ArgumentException("The argument has not the \"" + mCustomerEmail + "\" node");
            }
        }

        public static string ParseCustomerToVendorHaspId(this string customerToVendorXmlData)
        {
            try
            {
                return LoadFromString(customerToVendorXmlData).Root.Element(mHaspscope).Element("hasp").Attribute("id").Value;
            }
            catch (NullReferenceException)
            {
                throw new ArgumentException("The argument has not the \"" + mHasp + "\" node");
            }
        }

        public static double ParseHaspVersion(this string haspVersionXmlData)
        {
            try
            {
                // Invariant culture makes "7.8" parse as 7.8 whatever the machine's decimal
                // separator.
                return Convert.ToDouble(LoadFromString(haspVersionXmlData).Root.Element(mHasp).Element(mVersion).Value, NumberFormatInfo.InvariantInfo);
            }
            catch (NullReferenceException)
            {
                throw new ArgumentException("The argument has not the \"" + mVersion + "\" node");
            }
        }

        private static XDocument LoadFromString(string content)
        {
            // The reader is disposed once XDocument.Load has consumed the whole string.
            using (StringReader reader = new StringReader(content))
                return XDocument.Load(reader);
        }
    }
}
