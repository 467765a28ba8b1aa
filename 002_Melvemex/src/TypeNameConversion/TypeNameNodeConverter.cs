namespace TypeNameConversion
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using GNNCOGEBPMBHKAHPJJKLABLBPCJOFIAKPNCN;
    using OFIEDKKLLEDJLJFMBLPEHDIPOFGLOJMIGCCI;

    /// <summary>
    /// Turns one parsed node into a type name object, walking generic arguments recursively; the
    /// result is built once and then cached.
    /// </summary>
    public class TypeNameNodeConverter
    {
        private EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI node;

        private NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL typeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI GetNode()
        {
            return node;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetNode(EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI value)
        {
            node = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL GetTypeName()
        {
            // Built on first request and reused afterwards; a null result is built again on every
            // call.
            if (typeName == null)
            {
                typeName = BuildTypeName();
            }
            return typeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeNameNodeConverter(EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI node)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            SetNode(node);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL BuildTypeName()
        {
            NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL result = null;
            // When the node is not a group the result stays null, and nothing is thrown.
            CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN groupNode = GetNode() as CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN;
            if (groupNode != null)
            {
                // A group holding one leaf with a single part gives a plain name with no generic
                // arguments and no assembly.
                if (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count == 1 && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] is FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI && (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI).PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB().Count == 1)
                {
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI leaf = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> list = new List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL>();
                    return new NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL(leaf.Text, list, null);
                }
                // A leaf with five parts gives a name with an assembly: part 0 is the type name
                // and parts 1 to 4 go to the assembly object in the same order.
                if (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count == 1 && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] is FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI && (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI).PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB().Count == 5)
                {
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI leaf2 = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> list2 = new List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL>();
                    JIEOAEBKLHAOABALKMGHPDICIIKLJDGNNCJC assembly = new JIEOAEBKLHAOABALKMGHPDICIIKLJDGNNCJC(leaf2.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[1], leaf2.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[2], leaf2.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[3], leaf2.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[4]);
                    return new NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL(leaf2.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[0], list2, assembly);
                }
                // A leaf followed by a group gives a generic type name with no assembly part.
                if (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count == 2 && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] is FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[1] is CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN)
                {
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI leaf3 = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN argumentsNode = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[1] as CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN;
                    List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> list3 = BuildGenericArguments(argumentsNode);
                    return new NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL(leaf3.Text, list3, null);
                }
                // Leaf, group, leaf: a generic name followed by assembly parts. The trailing leaf
                // is indexed 1 to 4 with no count check, so it must have at least five parts.
                if (groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count == 3 && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] is FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[1] is CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN && groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[2] is FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI)
                {
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI nameLeaf = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[0] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN argumentsNode2 = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[1] as CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN;
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI assemblyLeaf = groupNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[2] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> list4 = BuildGenericArguments(argumentsNode2);
                    JIEOAEBKLHAOABALKMGHPDICIIKLJDGNNCJC assembly2 = new JIEOAEBKLHAOABALKMGHPDICIIKLJDGNNCJC(assemblyLeaf.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[1], assemblyLeaf.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[2], assemblyLeaf.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[3], assemblyLeaf.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[4]);
                    return new NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL(nameLeaf.PLOGMCMHEKIAJOALDNNEBLABKNLGEKNDBMEB()[0], list4, assembly2);
                }
                // Any other shape is rejected, and the group's text goes into the message.
                throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227486) + groupNode + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22224));
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> BuildGenericArguments(CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN argumentsNode)
        {
            List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL> list = new List<NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL>();
            // Children alternate argument, separator, argument, so the step is 2; for example five
            // children hold arguments at 0, 2 and 4.
            for (int i = 0; i < argumentsNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count; i += 2)
            {
                CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN argumentNode = argumentsNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[i] as CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN;
                // Each generic argument must itself be a group; any other node here is an error.
                if (argumentNode == null)
                {
                    throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227530), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227598));
                }
                NDGLFPOFECCNEANNFHHINMPHGODBGILADKPL item;
                // The last argument has no separator after it; every other argument must be
                // followed by the expected separator leaf.
                if (i + 1 < argumentsNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK().Count)
                {
                    FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI separator = argumentsNode.OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()[i + 1] as FAKALHJLPDAKFIOIIDONHGAFJIKGGMFIFENI;
                    if (separator == null || !string.Equals(separator.Text, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246)))
                    {
                        throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227644));
                    }
                }
                // Each argument goes through a new converter, so nested generics are handled to
                // any depth.
                item = new TypeNameNodeConverter(argumentNode).GetTypeName();
                list.Add(item);
            }
            return list;
        }
    }
}
