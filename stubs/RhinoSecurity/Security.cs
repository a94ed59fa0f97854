// Stand-in for Rhino.Security: adds the mappings of the security model (operations, users groups,
// permissions) to an NHibernate configuration.
using NHibernate.Cfg;
using NHibernate.Mapping.ByCode;
using Rhino.Security.Model;

namespace Rhino.Security
{
    public static class Security
    {
        public static void Configure<TUser>(Configuration cfg, SecurityTableStructure tableStructure) where TUser : class
        {
            var schema = tableStructure == SecurityTableStructure.Schema ? "Security" : null;
            var prefix = tableStructure == SecurityTableStructure.Schema ? "" : "security_";
            var mapper = new ModelMapper();
            mapper.Class<Operation>(m =>
            {
                m.Schema(schema);
                m.Table(prefix + "operations");
                m.Id(o => o.Id, id => id.Generator(Generators.GuidComb));
                m.Property(o => o.Name, p => p.Unique(true));
                m.Property(o => o.ParentId, p => p.Column("Parent"));
                m.Property(o => o.VisibleName);
            });
            mapper.Class<UsersGroup>(m =>
            {
                m.Schema(schema);
                m.Table(prefix + "users_groups");
                m.Id(g => g.Id, id => id.Generator(Generators.GuidComb));
                m.Property(g => g.Name, p => p.Unique(true));
            });
            mapper.Class<Permission>(m =>
            {
                m.Schema(schema);
                m.Table(prefix + "permissions");
                m.Id(p => p.Id, id => id.Generator(Generators.GuidComb));
                m.ManyToOne(p => p.Operation, r => r.Column("Operation"));
                m.ManyToOne(p => p.UsersGroup, r => r.Column("UsersGroup"));
                m.Property(p => p.Allow);
            });
            // Maps only these three; Rhino.Security also maps entity groups, entity types and
            // entity references.
            cfg.AddMapping(mapper.CompileMappingForAllExplicitlyAddedEntities());
        }
    }
}
