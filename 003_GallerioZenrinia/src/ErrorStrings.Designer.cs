namespace Gallerio.Zenrinia {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // mediante uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file .ResX, quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ErrorStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorStrings() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Gallerio.Zenrinia.Error.ErrorStrings", typeof(ErrorStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Argument {0} cannot be zero!.
        /// </summary>
        public static string ArgumentCannotBeZero {
            get {
                return ResourceManager.GetString("ArgumentCannotBeZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Auditing: cannot retrive a valid entity for entity of type {0}.
        /// </summary>
        public static string AuditingCannotRetriveValidEntity {
            get {
                return ResourceManager.GetString("AuditingCannotRetriveValidEntity", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Auditing: cannot retrive a valid entity ID for entity of type {0}.
        /// </summary>
        public static string AuditingCannotRetriveValidEntityID {
            get {
                return ResourceManager.GetString("AuditingCannotRetriveValidEntityID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Badge code {0} already in use from employee {1}.
        /// </summary>
        public static string Badge1AlreadyInUseFromEmployee {
            get {
                return ResourceManager.GetString("Badge1AlreadyInUseFromEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Badge 2 code {0} already in use from employee {1}.
        /// </summary>
        public static string Badge2AlreadyInUseFromEmployee {
            get {
                return ResourceManager.GetString("Badge2AlreadyInUseFromEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The container cannot be built twice (the container should be singleton, either branched from the root container).
        /// </summary>
        public static string CannotBuildTwiceTheContainer {
            get {
                return ResourceManager.GetString("CannotBuildTwiceTheContainer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Code already used.
        /// </summary>
        public static string ClockingTerminal_DuplicatedCode {
            get {
                return ResourceManager.GetString("ClockingTerminal_DuplicatedCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Code and terminalID already used.
        /// </summary>
        public static string ClockingTerminal_DuplicatedCodeAndTerminalId {
            get {
                return ResourceManager.GetString("ClockingTerminal_DuplicatedCodeAndTerminalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Company mismatch: operation is not allowed. Please refresh the page and retry..
        /// </summary>
        public static string CompanyAndSessionMismatch {
            get {
                return ResourceManager.GetString("CompanyAndSessionMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a You have reached the max number of mobile licenses for your company. Please remove at least {0} from the selected employees, or deselect the option &quot;Mobile&quot;..
        /// </summary>
        public static string CompanyMaximumMobileLicensesExceeded {
            get {
                return ResourceManager.GetString("CompanyMaximumMobileLicensesExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The configuration parameter {0} in section {1} cannot be found! Please contact the system administrator..
        /// </summary>
        public static string ConfigurationParameterNotFound {
            get {
                return ResourceManager.GetString("ConfigurationParameterNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Chosen Business Document doesn&apos;t exist anymore.
        /// </summary>
        public static string DocumentNotFound {
            get {
                return ResourceManager.GetString("DocumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The selected Employee Category cannot be deleted because it&apos;s not empty! Please remove all the employees from this category first..
        /// </summary>
        public static string EmployeeCategory_CannotDeleteNonEmpty {
            get {
                return ResourceManager.GetString("EmployeeCategory_CannotDeleteNonEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a I dipendenti selezionati non sono stati trovati nel database. Probabilmente sono stati cancellati da un altro utente..
        /// </summary>
        public static string EmployeeNotFound {
            get {
                return ResourceManager.GetString("EmployeeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Entity framework DbContextTransaction cannot Commit() or Rollback() twice..
        /// </summary>
        public static string EntityFrameworkCommitOrRollbackCalledTwice {
            get {
                return ResourceManager.GetString("EntityFrameworkCommitOrRollbackCalledTwice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a EntityFramework interceptor: The scope passed to EntityFramework doesn&apos;t match the one created as last. Please Dispose the scopes in reversed order respect to creation order..
        /// </summary>
        public static string EntityFrameworkDbContextScopeDisposedInWrongOrder {
            get {
                return ResourceManager.GetString("EntityFrameworkDbContextScopeDisposedInWrongOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a EntityFramework interceptor: Join scope cannot be created with a different IsolationLevel respect to inner scopes..
        /// </summary>
        public static string EntityFrameworkIsolationLevelIncompatibileWithJoinScope {
            get {
                return ResourceManager.GetString("EntityFrameworkIsolationLevelIncompatibileWithJoinScope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a EntityFramework interceptor: Nested ReadWrite context not allowed if the outer one is ReadOnly. Use scopes with ReadWrite access policy..
        /// </summary>
        public static string EntityFrameworkNestedReadWriteContext {
            get {
                return ResourceManager.GetString("EntityFrameworkNestedReadWriteContext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a EntityFramework interceptor: EntityFramework context cannot saveChanges() twice. Please commit the EntityFramework when the configuration is ready..
        /// </summary>
        public static string EntityFrameworkSaveChangesCalledTwice {
            get {
                return ResourceManager.GetString("EntityFrameworkSaveChangesCalledTwice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Entity of type {0} instead of type {1} provided to Read entity.
        /// </summary>
        public static string EntityTypeDifferentThanExpected {
            get {
                return ResourceManager.GetString("EntityTypeDifferentThanExpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a It is not possible to read the type of the received entity and so identifiy the embedded query&apos;s entity type in local system..
        /// </summary>
        public static string EntityTypeUnknown {
            get {
                return ResourceManager.GetString("EntityTypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Access denied: You have a limited access..
        /// </summary>
        public static string Forbidden {
            get {
                return ResourceManager.GetString("Forbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Is not possible to read a dynamic property. Dynamic properties type is not corresponding to the requested one..
        /// </summary>
        public static string InstanceNotCorrespondingToRequestedType {
            get {
                return ResourceManager.GetString("InstanceNotCorrespondingToRequestedType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid domain {0}: The value should be between {1} and {2}.
        /// </summary>
        public static string InvalidDomain {
            get {
                return ResourceManager.GetString("InvalidDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Required information missing.
        /// </summary>
        public static string MandatoryValue {
            get {
                return ResourceManager.GetString("MandatoryValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Duplicate name: save has failed. Please choose another one..
        /// </summary>
        public static string NameDuplicatedSaveFailed {
            get {
                return ResourceManager.GetString("NameDuplicatedSaveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No instance of IAudit associated for object of type {0}.
        /// </summary>
        public static string NoAuditHandlerForType {
            get {
                return ResourceManager.GetString("NoAuditHandlerForType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The chosen Timetable doesn&apos;t have any time interval to work into during the week..
        /// </summary>
        public static string NoDayIntervalsInTimetable {
            get {
                return ResourceManager.GetString("NoDayIntervalsInTimetable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a DbContext not found: please enter a request context or select a different access mode..
        /// </summary>
        public static string NoDbContextFound {
            get {
                return ResourceManager.GetString("NoDbContextFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun DbContextScope trovato! Certificarsi di iniziare un DbContextScope..
        /// </summary>
        public static string NoDbContextScopeFound {
            get {
                return ResourceManager.GetString("NoDbContextScopeFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Impossibile trovare la traduzione richiesta per la chiave {0}..
        /// </summary>
        public static string NoTranslationForKey {
            get {
                return ResourceManager.GetString("NoTranslationForKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a An error occured, please retry. If the error persist, please contact the system administrator..
        /// </summary>
        public static string OperationError {
            get {
                return ResourceManager.GetString("OperationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a MaxWebMobileEnabledEmployees is too high! Maximum value is {0}.
        /// </summary>
        public static string OverflowMaxWebMobileEnabledEmployeesWithNumber {
            get {
                return ResourceManager.GetString("OverflowMaxWebMobileEnabledEmployeesWithNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Required information are missing: {0}.
        /// </summary>
        public static string RequiredInformationsMissing {
            get {
                return ResourceManager.GetString("RequiredInformationsMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cache server storage is not avaible, please use another storage mode..
        /// </summary>
        public static string StateStorageCacheServerNotImplemented {
            get {
                return ResourceManager.GetString("StateStorageCacheServerNotImplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Totalizers without expiry date cannot have renewal date!.
        /// </summary>
        public static string TotalizerWithoutExpiryDateRenewal {
            get {
                return ResourceManager.GetString("TotalizerWithoutExpiryDateRenewal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Property {0} cannot be read because the requested type doesn&apos;t correspond to the property type..
        /// </summary>
        public static string UnexpectedPropertyType {
            get {
                return ResourceManager.GetString("UnexpectedPropertyType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome già esistente.
        /// </summary>
        public static string UserError_CodeAlreadyInUse {
            get {
                return ResourceManager.GetString("UserError_CodeAlreadyInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nome già esistente..
        /// </summary>
        public static string UserError_NameAlreadyInUse {
            get {
                return ResourceManager.GetString("UserError_NameAlreadyInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Writing forbidden: this data is contained in a no more editable period..
        /// </summary>
        public static string UserError_WritingInClosedPeriod {
            get {
                return ResourceManager.GetString("UserError_WritingInClosedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Variable {0} already existing..
        /// </summary>
        public static string VariableNameAlreadyExisting {
            get {
                return ResourceManager.GetString("VariableNameAlreadyExisting", resourceCulture);
            }
        }
    }
}
