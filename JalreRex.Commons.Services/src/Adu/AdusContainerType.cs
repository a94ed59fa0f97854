/*
 * Generates at run time a class named objectTypeName, whose properties come from fieldsDefinition,
 * deriving from a base type resolved by name. The emitted GetXsObject packs the property values
 * into a List<object>, while SetXsObject walks a given list and passes elements to the base
 * SetXsObject. GetEntityNamespaceLocation and GetMappingFilePath forward to static methods of
 * AdusContainerType, found by name. Save, SaveCount and GetAll reach the entity services through
 * the container exposed by SarInitializer. Each call defines a new dynamic assembly, saves it to
 * disk as objectTypeName.dll, and either loads that file or copies one from the startup folder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using Jalrerex.Container;
using Jalrerex.Commons.Services.Utility;
using System.Windows.Forms;
using Label = System.Reflection.Emit.Label;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Static, with no state, so every call to the generator starts from scratch and shares nothing
    /// with earlier calls beyond the files on disk.
    /// </summary>
    public static class AdusContainerType
    {
        /// <summary>
        /// Emits a type deriving from xs_dummy in the configured namespace assembly, or from
        /// TreeEntityList when that cannot be loaded. currentDomain is not used; the current
        /// thread's domain is.
        /// </summary>
        public static Type GetAdusContainerTypeObject(AppDomain currentDomain, string objectTypeName, AduFieldTypeDef[] fieldsDefinition)
        {
            // The setting is read on every call, so a changed configuration takes effect on the
            // next generated type.
            SarConfiguration configuration = new SarConfiguration();
            var nameSpaceTemp = configuration.GetAplicationSetting("NameSpaceTemp");
            // "Mapping13" is the namespace and assembly name used when the setting is absent.
            if (nameSpaceTemp == null) nameSpaceTemp = "Mapping13";
            // Create an assembly.
            AssemblyName assemblyName = new AssemblyName();

            // One name serves as the assembly name, the module name and the saved file name. For
            // example, "Budget" gives module Budget and file Budget.dll.
            assemblyName.Name = objectTypeName;
            
            // Get the current application domain for the current thread.
            AppDomain currentDom = AppDomain.CurrentDomain;

            // RunAndSave lets the type be used in this process and also written to disk by the
            // Save call in the finally block.
            AssemblyBuilder annualBudgetAssemblyBuilder =
                currentDom.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave); 
            // The module's file name must match the one passed to Save later, or the assembly
            // cannot be saved.
            ModuleBuilder annualBudgetModuleBuilder = annualBudgetAssemblyBuilder.DefineDynamicModule(
                    assemblyName.Name, assemblyName.Name + ".dll");


            var type = typeof(Jalrerex.Commons.Services.Utility.TreeEntityList);
            // isArray is only ever false here, so the base SetXsObject is emitted with Call, not
            // Callvirt.
            var isArray = false;
            try
            {
                // throwOnError is false, so a missing type gives null, handled just below rather
                // than by the catch.
                type = Type.GetType(nameSpaceTemp + ".xs_dummy, " + nameSpaceTemp, false);
            }
            catch (Exception)
            {
                // Any exception from resolving the name, such as a load failure, falls back to
                // TreeEntityList.
                type = typeof(Jalrerex.Commons.Services.Utility.TreeEntityList);
                isArray = false;
            }
            // This covers a missing type, which Type.GetType reports as null rather than by
            // throwing, since throwOnError is false.
            if (type == null) type = typeof(Jalrerex.Commons.Services.Utility.TreeEntityList);

            // The emitted type lives in the base type's namespace, so its full name depends on
            // which base was resolved.
            TypeBuilder dynamicTypeBuilder = annualBudgetModuleBuilder.DefineType(type.Namespace + "." + objectTypeName, TypeAttributes.Class | TypeAttributes.AnsiClass |
                TypeAttributes.AutoClass | TypeAttributes.BeforeFieldInit | TypeAttributes.Serializable | TypeAttributes.Public, type);

            try
            {
                ConstructorInfo aduElementTypeConstructor =
                    typeof(object).GetConstructor(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
                        null,
                        new Type[0],
                        null);

                // GetXsObject is Virtual without NewSlot, so it overrides a base GetXsObject that
                // is virtual and has this signature.
                MethodBuilder getXsObjectMethod =
                    dynamicTypeBuilder.DefineMethod("GetXsObject",
                    MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.Virtual,
                    typeof(List<Object>), new Type[0]);

                ILGenerator objectMethodILGen = getXsObjectMethod.GetILGenerator();
                objectMethodILGen.DeclareLocal(typeof(List<Object>));

                objectMethodILGen.Emit(OpCodes.Newobj, typeof(List<Object>).GetConstructor(new Type[0]));
                // Local 0 holds the list that each field's Add appends to and that the method
                // finally returns.
                objectMethodILGen.Emit(OpCodes.Stloc_0);
                // Defines one property per field, kept in a private field of its type, and emits one
                // Add of its value per field, in fieldsDefinition order; value types are boxed.
                foreach (AduFieldTypeDef field in fieldsDefinition)
                {
                    objectMethodILGen.Emit(OpCodes.Ldloc_0);
                    // The list and this go onto the stack before the getter call, so after it the
                    // stack holds the list and the value, the operands Add needs.
                    objectMethodILGen.Emit(OpCodes.Ldarg_0);
                    var x = dynamicTypeBuilder.DefineProperty(field.Name, PropertyAttributes.None, field.FieldType, null);
                    // For a field named Amount this defines _Amount, get_Amount and set_Amount.
                    FieldBuilder valueField = dynamicTypeBuilder.DefineField("_" + field.Name, field.FieldType, FieldAttributes.Private);
                    MethodBuilder getMethod = dynamicTypeBuilder.DefineMethod("get_" + field.Name,
                        MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, field.FieldType, new Type[0]);
                    ILGenerator getMethodILGen = getMethod.GetILGenerator();
                    getMethodILGen.Emit(OpCodes.Ldarg_0);
                    getMethodILGen.Emit(OpCodes.Ldfld, valueField);
                    getMethodILGen.Emit(OpCodes.Ret);
                    MethodBuilder setMethod = dynamicTypeBuilder.DefineMethod("set_" + field.Name,
                        MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig, typeof(void), new Type[] { field.FieldType });
                    ILGenerator setMethodILGen = setMethod.GetILGenerator();
                    setMethodILGen.Emit(OpCodes.Ldarg_0);
                    setMethodILGen.Emit(OpCodes.Ldarg_1);
                    setMethodILGen.Emit(OpCodes.Stfld, valueField);
                    setMethodILGen.Emit(OpCodes.Ret);
                    x.SetGetMethod(getMethod);
                    x.SetSetMethod(setMethod);
                    // Callvirt on a non-virtual getter is allowed and adds a null check on this.
                    objectMethodILGen.Emit(OpCodes.Callvirt, getMethod);
                    if (field.FieldType.IsValueType)
                        objectMethodILGen.Emit(OpCodes.Box, field.FieldType);
                    // Add returns void, so the stack is empty again before the next field's block.
                    objectMethodILGen.Emit(OpCodes.Callvirt, typeof(List<Object>).GetMethod("Add"));
                    objectMethodILGen.Emit(OpCodes.Nop);
                    objectMethodILGen.Emit(OpCodes.Nop);
                }
                // With an empty fieldsDefinition, no Add is emitted and the method returns an
                // empty list.
                objectMethodILGen.Emit(OpCodes.Ldloc_0);
                objectMethodILGen.Emit(OpCodes.Ret);

                // SetXsObject has no Virtual flag, so it hides any base method of the same
                // signature rather than overriding it.
                MethodBuilder setXsObjectMethod =
                    dynamicTypeBuilder.DefineMethod("SetXsObject",
                    MethodAttributes.Public | MethodAttributes.HideBySig,
                    typeof(void), new Type[] { typeof(List<Object>) });

                ILGenerator setObjectMethodILGen = setXsObjectMethod.GetILGenerator();
                setObjectMethodILGen.DeclareLocal(typeof(int));
                setObjectMethodILGen.DeclareLocal(typeof(bool));
                setObjectMethodILGen.DeclareLocal(typeof(object[]));

                // This is the loop check placed after the body: i starts at 0 and the body runs
                // while i < list.Count.
                Label forCheckLabel = setObjectMethodILGen.DefineLabel();
                Label forExitLabel = setObjectMethodILGen.DefineLabel();
                // lbl60 marks the start of the loop body; the back branch at the end of the check
                // returns here.
                Label lbl60 = setObjectMethodILGen.DefineLabel();
                Label lbl88 = setObjectMethodILGen.DefineLabel();

                setObjectMethodILGen.Emit(OpCodes.Nop);
                setObjectMethodILGen.Emit(OpCodes.Ldc_I4_0);
                setObjectMethodILGen.Emit(OpCodes.Stloc_0);
                // The method jumps straight to the check, so an empty list runs the body zero
                // times.
                setObjectMethodILGen.Emit(OpCodes.Br, forCheckLabel);
                setObjectMethodILGen.MarkLabel(lbl60);

                int index = 0;
                // The body is unrolled with one block per field. Each block adds 1 to i, so one
                // pass advances i by the field count.
                foreach (AduFieldTypeDef field in fieldsDefinition)
                {

                    // Every index except the one equal to i calls the base SetXsObject on
                    // list[i][index]; the element at index i is skipped.
                    setObjectMethodILGen.Emit(OpCodes.Ldloc_0);
                    // With three fields and i starting at 0, the first pass compares 0 with 0, 1
                    // with 1 and 2 with 2, so it makes no base call and leaves i at 3.
                    setObjectMethodILGen.Emit(OpCodes.Ldc_I4, index);
                    var isEqualLabel = setObjectMethodILGen.DefineLabel();
                    setObjectMethodILGen.Emit(OpCodes.Beq_S, isEqualLabel);
                    setObjectMethodILGen.Emit(OpCodes.Ldarg_1);
                    setObjectMethodILGen.Emit(OpCodes.Ldloc_0);
                    setObjectMethodILGen.Emit(OpCodes.Callvirt, typeof(List<Object>).GetMethod("get_Item"));
                    setObjectMethodILGen.Emit(OpCodes.Ldc_I4, index);
                    setObjectMethodILGen.Emit(OpCodes.Callvirt, typeof(List<Object>).GetMethod("get_Item"));

                    // The base method is looked up by name with a List<object> parameter. If the
                    // base has no such method, GetMethod returns null and this Emit fails.
                    setObjectMethodILGen.Emit(
                        isArray ? OpCodes.Callvirt : OpCodes.Call,
                        type.GetMethod("SetXsObject", new Type[] { typeof(List<Object>) })
                        );

                    setObjectMethodILGen.MarkLabel(isEqualLabel);

                    setObjectMethodILGen.Emit(OpCodes.Nop);
                    setObjectMethodILGen.Emit(OpCodes.Nop);
                    setObjectMethodILGen.Emit(OpCodes.Ldloc_0);
                    setObjectMethodILGen.Emit(OpCodes.Ldc_I4_1);
                    setObjectMethodILGen.Emit(OpCodes.Add);
                    // The increment sits after the equality label, so it runs whether or not the
                    // base call was skipped.
                    setObjectMethodILGen.Emit(OpCodes.Stloc_0);

                    index++;
                }
                setObjectMethodILGen.MarkLabel(forCheckLabel);
                setObjectMethodILGen.Emit(OpCodes.Ldloc_0);
                setObjectMethodILGen.Emit(OpCodes.Ldarg_1);
                // Count is read again at every check, so the bound follows the list's current
                // size.
                setObjectMethodILGen.Emit(OpCodes.Callvirt, typeof(List<Object>).GetProperty("Count").GetGetMethod());
                // Clt then Ceq against 1 gives a bool that is true only when i < Count.
                setObjectMethodILGen.Emit(OpCodes.Clt);
                setObjectMethodILGen.Emit(OpCodes.Stloc_1);
                setObjectMethodILGen.Emit(OpCodes.Ldloc_1);
                setObjectMethodILGen.Emit(OpCodes.Ldc_I4, 1);
                setObjectMethodILGen.Emit(OpCodes.Ceq);
                setObjectMethodILGen.Emit(OpCodes.Stloc_1);
                setObjectMethodILGen.Emit(OpCodes.Ldloc_1);
                // A true flag branches back to the body; otherwise execution falls through to the
                // return.
                setObjectMethodILGen.Emit(OpCodes.Brtrue, lbl60);
                setObjectMethodILGen.MarkLabel(forExitLabel);
                setObjectMethodILGen.Emit(OpCodes.Ret);

                MethodBuilder getXmlNamespaceMethod =
                    dynamicTypeBuilder.DefineMethod(
                                        "GetEntityNamespaceLocation",
                                        MethodAttributes.Public | MethodAttributes.HideBySig,
                                        typeof(string), new Type[] { });

                // The static method is called each time GetEntityNamespaceLocation runs, so the
                // result reflects that method's value at call time, not at build time.
                ILGenerator getXmlNamespaceMethodILGen = getXmlNamespaceMethod.GetILGenerator();
                getXmlNamespaceMethodILGen.DeclareLocal(typeof(object[]));
                getXmlNamespaceMethodILGen.Emit(OpCodes.Nop);
                // The method must be public and static on this class; GetMethod returns null
                // otherwise, and Emit then fails.
                getXmlNamespaceMethodILGen.Emit(OpCodes.Call, typeof(AdusContainerType).GetMethod("AddsContainerTypeNameSpace"));
                getXmlNamespaceMethodILGen.Emit(OpCodes.Stloc_0);
                getXmlNamespaceMethodILGen.Emit(OpCodes.Ldloc_0);
                getXmlNamespaceMethodILGen.Emit(OpCodes.Ret);

                MethodBuilder getXmlFileMethod =
                    dynamicTypeBuilder.DefineMethod(
                                        "GetMappingFilePath",
                                        MethodAttributes.Public | MethodAttributes.HideBySig,
                                        typeof(string), new Type[] { });

                ILGenerator getXmlFileMethodILGen = getXmlFileMethod.GetILGenerator();
                getXmlFileMethodILGen.DeclareLocal(typeof(object[]));
                getXmlFileMethodILGen.Emit(OpCodes.Nop);
                // The same applies to the mapping file path: GetMethod must find a public static
                // GetAdusContainerTypeMappingFilePath, or it returns null and the Emit fails.
                getXmlFileMethodILGen.Emit(OpCodes.Call, typeof(AdusContainerType).GetMethod("GetAdusContainerTypeMappingFilePath"));
                getXmlFileMethodILGen.Emit(OpCodes.Stloc_0);
                getXmlFileMethodILGen.Emit(OpCodes.Ldloc_0);
                getXmlFileMethodILGen.Emit(OpCodes.Ret);

                // Save returns whatever TreeEntityList SaveCustomElement gives back for this
                // instance.
                MethodBuilder saveMethod =
                    dynamicTypeBuilder.DefineMethod(
                                        "Save",
                                        MethodAttributes.Public | MethodAttributes.HideBySig,
                                        typeof(Jalrerex.Commons.Services.Utility.TreeEntityList), new Type[] { } );

                ILGenerator saveMethodILGen = saveMethod.GetILGenerator();
                saveMethodILGen.DeclareLocal(typeof(Jalrerex.Commons.Services.Utility.TreeEntityList));
                saveMethodILGen.Emit(OpCodes.Nop);

                // The key is loaded with Ldsfld on each call, so it is read as a static field when
                // the generated method runs.
                FieldInfo entityServicesInterfaceKeyFieldInfo = typeof(ConstantValues).GetField("EntityServicesInterfaceKey");
                // The Resolve overload that takes a string is chosen explicitly, by its parameter
                // types.
                MethodInfo resolveMethodInfo = typeof(Jalrerex.Container.IContainer).GetMethod("Resolve", new Type[] { typeof(string) });
                // The SaveCustomElement overload taking TreeEntityList is used by Save, while
                // SaveCount asks for the overload taking the resolved base type.
                MethodInfo saveCustomElementMethodInfo = typeof(IAplicationServices).GetMethod("SaveCustomElement", new Type[] { typeof(Jalrerex.Commons.Services.Utility.TreeEntityList) });
                MethodInfo getEntitySericesMethodInfo = typeof(IAplicationServices).GetMethod("GetEntityServices", new Type[] { });

                // The save methods get the service container from the static
                // AplicationServiceContainer property on each call, not from a reference stored at
                // build time.
                var sarInit = typeof(SarInitializer);

                var aplicationServiceProp = sarInit.GetProperty("AplicationServiceContainer");
                // The emitted chain is the container getter, then Resolve with the key, then
                // GetEntityServices on the result, then SaveCustomElement with this.
                saveMethodILGen.EmitCall(OpCodes.Call, aplicationServiceProp.GetMethod, null);
                saveMethodILGen.Emit(OpCodes.Ldsfld, entityServicesInterfaceKeyFieldInfo);
                saveMethodILGen.Emit(OpCodes.Callvirt, resolveMethodInfo);
                saveMethodILGen.Emit(OpCodes.Callvirt, getEntitySericesMethodInfo);
                saveMethodILGen.Emit(OpCodes.Ldarg_0);
                saveMethodILGen.Emit(OpCodes.Callvirt, saveCustomElementMethodInfo);

                // The save result goes through local 0 and is returned unchanged.
                saveMethodILGen.Emit(OpCodes.Stloc_0);
                saveMethodILGen.Emit(OpCodes.Ldloc_0);
                saveMethodILGen.Emit(OpCodes.Ret);

                MethodBuilder saveCountMethod =
                    dynamicTypeBuilder.DefineMethod(
                                        "SaveCount",
                                        MethodAttributes.Public | MethodAttributes.HideBySig,
                                        typeof(Jalrerex.Commons.Services.Utility.TreeEntityList), new Type[] { typeof(bool) });

                ILGenerator saveCountMethodILGen = saveCountMethod.GetILGenerator();
                saveCountMethodILGen.DeclareLocal(typeof(Jalrerex.Commons.Services.Utility.TreeEntityList));
                // Local 1 is reused for each comparison result in turn.
                saveCountMethodILGen.DeclareLocal(typeof(bool));
                saveCountMethodILGen.Emit(OpCodes.Nop);

                saveCountMethodILGen.EmitCall(OpCodes.Call, aplicationServiceProp.GetMethod, null);

                saveCountMethodILGen.Emit(OpCodes.Ldsfld, entityServicesInterfaceKeyFieldInfo);
                saveCountMethodILGen.Emit(OpCodes.Callvirt, resolveMethodInfo);
                saveCountMethodILGen.Emit(OpCodes.Callvirt, getEntitySericesMethodInfo);

                saveCountMethodILGen.Emit(OpCodes.Ldarg_0);
                // This overload takes the resolved base type; when none exists GetMethod returns
                // null and the emit fails.
                saveCountMethodILGen.Emit(OpCodes.Callvirt, typeof(IAplicationServices).GetMethod("SaveCustomElement", new Type[] { type }));
                saveCountMethodILGen.Emit(OpCodes.Stloc_0);

                Label label2;

                saveCountMethodILGen.Emit(OpCodes.Ldarg_1);
                saveCountMethodILGen.Emit(OpCodes.Ldc_I4_0);
                // Comparing the flag with 0 gives true when the flag is false, which drives the
                // branch below.
                saveCountMethodILGen.Emit(OpCodes.Ceq);
                saveCountMethodILGen.Emit(OpCodes.Stloc_1);
                saveCountMethodILGen.Emit(OpCodes.Ldloc_1);

                label2 = saveCountMethodILGen.DefineLabel();
                // When the flag is false the method jumps to label2, marked below, which
                // returns a new instance of the base type.
                saveCountMethodILGen.Emit(OpCodes.Brtrue_S, label2);

                saveCountMethodILGen.Emit(OpCodes.Ldloc_0);
                // A null save result also goes to label2, so Count is never called on null.
                saveCountMethodILGen.Emit(OpCodes.Brfalse, label2);

                saveCountMethodILGen.Emit(OpCodes.Nop);

                // Count is looked up as a public, parameterless instance method. A property named
                // Count would not match, and the lookup would return null.
                MethodInfo consulta =
                    typeof(Jalrerex.Commons.Services.Utility.TreeEntityList)
                        .GetMethod("Count", BindingFlags.Public | BindingFlags.Instance, Type.DefaultBinder, Type.EmptyTypes, null);

                saveCountMethodILGen.Emit(OpCodes.Ldloc_0);
                saveCountMethodILGen.Emit(OpCodes.Callvirt, consulta);
                saveCountMethodILGen.Emit(OpCodes.Ldc_I4_0);
                // A non-empty result skips the warning; only an empty result with the flag true
                // calls ShowWarningMessage.
                saveCountMethodILGen.Emit(OpCodes.Cgt);
                saveCountMethodILGen.Emit(OpCodes.Stloc_1);
                saveCountMethodILGen.Emit(OpCodes.Ldloc_1);

                Label label1 = saveCountMethodILGen.DefineLabel();
                // A positive Count branches to label1, which returns the saved result.
                saveCountMethodILGen.Emit(OpCodes.Brtrue_S, label1);

                saveCountMethodILGen.Emit(OpCodes.Ldarg_1);
                saveCountMethodILGen.Emit(OpCodes.Ldc_I4_1);
                // By this point the flag is known to be true; the check is repeated before the
                // warning call.
                saveCountMethodILGen.Emit(OpCodes.Ceq);
                saveCountMethodILGen.Emit(OpCodes.Stloc_1);
                saveCountMethodILGen.Emit(OpCodes.Ldloc_1);
                saveCountMethodILGen.Emit(OpCodes.Brfalse_S, label1);

                saveCountMethodILGen.Emit(OpCodes.Ldarg_0);
                // ShowWarningMessage is looked up among non-public instance methods only, so a
                // public method of that name would not be found.
                saveCountMethodILGen.Emit(OpCodes.Callvirt,
                    typeof(Jalrerex.Commons.Services.Utility.TreeEntityList)
                        .GetMethod("ShowWarningMessage", BindingFlags.Instance | BindingFlags.NonPublic));
                saveCountMethodILGen.Emit(OpCodes.Nop);
                saveCountMethodILGen.Emit(OpCodes.Nop);

                saveCountMethodILGen.MarkLabel(label1);
                // With the flag true, the saved result is returned. For example, a Count of 3
                // returns it at once, and a Count of 0 returns it after the warning.
                saveCountMethodILGen.Emit(OpCodes.Ldloc_0);
                saveCountMethodILGen.Emit(OpCodes.Ret);
                saveCountMethodILGen.Emit(OpCodes.Nop);

                // The earlier branches target the first label2, marked here; the redefined label2
                // is marked just before the final return.
                saveCountMethodILGen.MarkLabel(label2);
                label2 = saveCountMethodILGen.DefineLabel();
                saveCountMethodILGen.Emit(OpCodes.Nop);
                saveCountMethodILGen.Emit(OpCodes.Nop);

                // The flag-false and null-result paths return a new instance of the resolved base
                // type. The base needs a public parameterless constructor; otherwise
                // GetConstructor returns null.
                saveCountMethodILGen.Emit(OpCodes.Newobj, type.GetConstructor(new Type[0]));

                saveCountMethodILGen.MarkLabel(label2);
                saveCountMethodILGen.Emit(OpCodes.Ret); 

                // GetAll returns what the entity services' generic GetAll gives for the generated
                // type.
                MethodBuilder getCustomAllMethod =
                    dynamicTypeBuilder.DefineMethod(
                                        "GetAll",
                                        MethodAttributes.Public | MethodAttributes.HideBySig,
                                        typeof(Jalrerex.Commons.Services.Utility.TreeEntityList), new Type[] { });

                ILGenerator getCustomAllMethodILGen = getCustomAllMethod.GetILGenerator();
                getCustomAllMethodILGen.DeclareLocal(typeof(Jalrerex.Commons.Services.Utility.TreeEntityList));
                getCustomAllMethodILGen.Emit(OpCodes.Nop);

                // GetEntityServices is found by name alone, so a second overload of that name
                // would make this lookup ambiguous and throw.
                var getEntitySerivce = typeof(IAplicationServices).GetMethod("GetEntityServices");
                var getCustome = typeof(IEntityServices).GetMethod("GetCustomElement");
                // getById is built but never emitted; only GetAll is called.
                var getById = getCustome.GetGenericMethodDefinition().MakeGenericMethod(dynamicTypeBuilder);

                // The container is loaded before Resolve here, as in Save and SaveCount.
                getCustomAllMethodILGen.EmitCall(OpCodes.Call, aplicationServiceProp.GetMethod, null);
                getCustomAllMethodILGen.Emit(OpCodes.Ldsfld, entityServicesInterfaceKeyFieldInfo);
                getCustomAllMethodILGen.Emit(OpCodes.Callvirt, resolveMethodInfo);
                getCustomAllMethodILGen.Emit(OpCodes.Callvirt, getEntitySericesMethodInfo);

                // The parameterless GetAll must be a generic method definition for
                // GetGenericMethodDefinition to succeed.
                MethodInfo getAllTypes = typeof(IEntityServices).GetMethod("GetAll",
                    BindingFlags.Public | BindingFlags.Instance, null,
                    new Type[] { }, new ParameterModifier[] { });

                // Closing GetAll over the TypeBuilder makes each call request elements of the type
                // being generated here.
                var getAllyType = getAllTypes.GetGenericMethodDefinition().MakeGenericMethod(dynamicTypeBuilder);

                getCustomAllMethodILGen.Emit(OpCodes.Callvirt, getAllyType);
                getCustomAllMethodILGen.Emit(OpCodes.Stloc_0);
                getCustomAllMethodILGen.Emit(OpCodes.Ldloc_0 );
                getCustomAllMethodILGen.Emit(OpCodes.Ret);
                getCustomAllMethodILGen.Emit(OpCodes.Nop);

                // CreateType completes the type; after it, no further members can be added to the
                // builder.
                dynamicTypeBuilder.CreateType();
            }
            catch(Exception exr)
            {
                throw exr;
            }
            finally
            {
                // The finally runs whether or not the build succeeded, so the module file is
                // written in either case. The relative name resolves against the process's current
                // directory.
                annualBudgetAssemblyBuilder.Save(assemblyName.Name + ".dll");
                if (System.IO.File.Exists(assemblyName.Name + ".dll"))
                {
                    // When the saved file is found, it is loaded with LoadFrom; otherwise a file
                    // of the same name is copied from the application's startup folder.
                    System.Reflection.Assembly.LoadFrom(assemblyName.Name + ".dll");
                }
                else
                    System.IO.File.Copy(Application.StartupPath + "\\" + assemblyName.Name + ".dll", assemblyName.Name + ".dll");
            }
            
            // CreateType is called a second time here after the first call inside the try.
            return dynamicTypeBuilder.CreateType();
        }
    }
}
