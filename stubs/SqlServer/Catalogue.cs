// Stand-in for Microsoft SQL Server: what each PostgreSQL database gets on its first use, so
// that the T-SQL forms the program sends run there as they are: bit columns compared with and
// set from integers, + on strings, LEN, DB_NAME, DB_ID, OBJECT_ID, OBJECTPROPERTY, and the
// catalogue views sys.databases, sys.sysdatabases, sys.objects, sys.sysobjects, sys.tables and
// sys.columns (sys is on the search path, so dbo.sysobjects finds it too), and the (empty) list of
// CLR assemblies and the types that SqlClient's GetSchema("DataTypes") reads; INFORMATION_SCHEMA
// (as information_schema_tsql, with the views' definitions) and the procedures behind SqlClient's other GetSchema collections,
// which NHibernate's SchemaUpdate reads.
namespace SqlServer
{
    public static class Catalogue
    {
        /// <summary>
        /// Where this differs from SQL Server: SERVERPROPERTY gives a fixed value for
        /// ProductVersion and NULL for every other property; OBJECTPROPERTY answers only
        /// IsUserTable and gives 0 for anything else; ASSEMBLYPROPERTY always gives NULL;
        /// sys.master_files lists exactly one data file and one log file for each database;
        /// sys.types lists PostgreSQL's own type names; and every table, view and constraint is
        /// reported under schema dbo.
        /// </summary>
        public const string Setup = @"
CREATE EXTENSION IF NOT EXISTS citext;
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'boolean'::regtype AND casttarget = 'integer'::regtype;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
    CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  END IF;
END $$;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1)) $$;
CREATE OR REPLACE FUNCTION db_name() RETURNS text LANGUAGE sql STABLE
  AS $$ SELECT CASE current_database() WHEN 'postgres' THEN 'master' ELSE current_database()::text END $$;
CREATE OR REPLACE FUNCTION object_id(text) RETURNS integer LANGUAGE sql STABLE AS $$
  SELECT COALESCE(to_regclass(n)::oid, (SELECT oid FROM pg_constraint WHERE conname = n LIMIT 1))::integer
  FROM (SELECT lower(replace(replace(regexp_replace($1, '^\[?dbo\]?\.', '', 'i'), '[', ''), ']', '')) AS n) names $$;
CREATE OR REPLACE VIEW sys.databases AS
  SELECT (CASE datname WHEN 'postgres' THEN 'master' ELSE datname::text END)::citext AS name,
    CASE datname WHEN 'postgres' THEN 1 ELSE oid::integer END AS database_id
  FROM pg_database WHERE NOT datistemplate;
CREATE OR REPLACE FUNCTION db_id(text) RETURNS integer LANGUAGE sql STABLE
  AS $$ SELECT database_id FROM sys.databases WHERE name = $1::citext $$;
CREATE OR REPLACE FUNCTION db_id() RETURNS integer LANGUAGE sql STABLE AS $$ SELECT db_id(db_name()) $$;
CREATE OR REPLACE VIEW sys.sysdatabases AS SELECT name, database_id AS dbid FROM sys.databases;
-- what 014's backup and restore ask of the server: its version and one data and one log file a database
CREATE OR REPLACE FUNCTION serverproperty(text) RETURNS text LANGUAGE sql IMMUTABLE
  AS $$ SELECT CASE lower($1) WHEN 'productversion' THEN '16.0.4096.0' END $$;
CREATE OR REPLACE VIEW sys.master_files AS
  SELECT CASE p.datname WHEN 'postgres' THEN 1 ELSE p.oid::integer END AS database_id, f.file_id, f.type,
    (current_setting('data_directory') || CASE f.type WHEN 0 THEN '/base/' || p.oid ELSE '/pg_wal' END)::citext AS physical_name
  FROM pg_database p CROSS JOIN (VALUES (1, 0), (2, 1)) AS f(file_id, type) WHERE NOT p.datistemplate;
CREATE OR REPLACE VIEW sys.objects AS
  SELECT c.oid::integer AS object_id, COALESCE(obj_description(c.oid, 'pg_class'), c.relname)::citext AS name,
    CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END AS type, 0 AS parent_object_id
  FROM pg_class c WHERE c.relnamespace = 'public'::regnamespace AND c.relkind IN ('r', 'v', 'p')
  UNION ALL
  SELECT k.oid::integer, k.conname::citext, CASE k.contype WHEN 'f' THEN 'F' WHEN 'p' THEN 'PK' WHEN 'u' THEN 'UQ' ELSE 'C' END, k.conrelid::integer
  FROM pg_constraint k WHERE k.connamespace = 'public'::regnamespace;
CREATE OR REPLACE VIEW sys.sysobjects AS SELECT object_id AS id, name, type AS xtype FROM sys.objects;
CREATE OR REPLACE FUNCTION objectproperty(integer, text) RETURNS integer LANGUAGE sql STABLE
  AS $$ SELECT count(*)::integer FROM sys.objects WHERE object_id = $1 AND lower($2) = 'isusertable' AND type = 'U' $$;
CREATE OR REPLACE VIEW sys.assemblies AS SELECT NULL::citext AS name, 0 AS assembly_id WHERE false;
CREATE OR REPLACE VIEW sys.assembly_types AS
  SELECT 0 AS assembly_id, NULL::citext AS assembly_class, false AS is_nullable, false AS is_fixed_length, 0 AS max_length WHERE false;
CREATE OR REPLACE FUNCTION assemblyproperty(text, text) RETURNS text LANGUAGE sql STABLE AS $$ SELECT NULL::text $$;
CREATE OR REPLACE VIEW sys.types AS
  SELECT typname::citext AS name, NOT typnotnull AS is_nullable, typlen::integer AS max_length, 0 AS is_table_type
  FROM pg_type WHERE typnamespace = 'pg_catalog'::regnamespace;
CREATE OR REPLACE VIEW sys.tables AS SELECT object_id, name FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.columns AS
  SELECT a.attrelid::integer AS object_id, COALESCE(col_description(a.attrelid, a.attnum), a.attname)::citext AS name, a.attnum::integer AS column_id
  FROM pg_attribute a JOIN sys.objects o ON o.object_id = a.attrelid::integer WHERE a.attnum > 0 AND NOT a.attisdropped;
CREATE SCHEMA IF NOT EXISTS information_schema_tsql;
CREATE OR REPLACE VIEW information_schema_tsql.tables AS
  SELECT db_name()::citext AS table_catalog, 'dbo'::citext AS table_schema, name AS table_name,
    (CASE type WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END)::citext AS table_type
  FROM sys.objects WHERE type IN ('U', 'V');
CREATE OR REPLACE VIEW information_schema_tsql.views AS
  SELECT db_name()::citext AS table_catalog, 'dbo'::citext AS table_schema, name AS table_name,
    ('CREATE VIEW ' || name || ' AS ' || pg_get_viewdef(object_id::oid))::citext AS view_definition
  FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW information_schema_tsql.table_constraints AS
  SELECT db_name()::citext AS constraint_catalog, 'dbo'::citext AS constraint_schema, o.name AS constraint_name,
    db_name()::citext AS table_catalog, 'dbo'::citext AS table_schema, t.name AS table_name,
    (CASE o.type WHEN 'F' THEN 'FOREIGN KEY' WHEN 'PK' THEN 'PRIMARY KEY' WHEN 'UQ' THEN 'UNIQUE' ELSE 'CHECK' END)::citext AS constraint_type,
    'NO'::citext AS is_deferrable, 'NO'::citext AS initially_deferred
  FROM sys.objects o JOIN sys.objects t ON t.object_id = o.parent_object_id;
CREATE OR REPLACE VIEW information_schema_tsql.columns AS
  SELECT db_name()::citext AS table_catalog, 'dbo'::citext AS table_schema, o.name AS table_name, c.name AS column_name,
    c.column_id AS ordinal_position, pg_get_expr(d.adbin, d.adrelid)::citext AS column_default,
    (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::citext AS is_nullable, format_type(a.atttypid, NULL)::citext AS data_type,
    information_schema._pg_char_max_length(a.atttypid, a.atttypmod) AS character_maximum_length,
    information_schema._pg_numeric_precision(a.atttypid, a.atttypmod) AS numeric_precision,
    information_schema._pg_numeric_scale(a.atttypid, a.atttypmod) AS numeric_scale
  FROM sys.columns c JOIN sys.objects o ON o.object_id = c.object_id
  JOIN pg_attribute a ON a.attrelid = c.object_id::oid AND a.attnum = c.column_id
  LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum;
CREATE OR REPLACE VIEW information_schema_tsql.index_columns AS
  SELECT db_name()::citext AS constraint_catalog, 'dbo'::citext AS constraint_schema, i.relname::citext AS constraint_name,
    db_name()::citext AS table_catalog, 'dbo'::citext AS table_schema, t.name AS table_name, c.name AS column_name,
    k.n::integer AS ordinal_position, i.relname::citext AS index_name,
    (CASE WHEN x.indisclustered THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END)::citext AS type_desc
  FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid JOIN sys.objects t ON t.object_id = x.indrelid::integer
  CROSS JOIN LATERAL unnest(x.indkey::int2[]) WITH ORDINALITY AS k(attnum, n)
  JOIN sys.columns c ON c.object_id = t.object_id AND c.column_id = k.attnum;
CREATE OR REPLACE FUNCTION sys.sp_columns_managed(text, text, text, text, integer) RETURNS SETOF information_schema_tsql.columns
  LANGUAGE sql STABLE AS $$ SELECT * FROM information_schema_tsql.columns
  WHERE ($3 IS NULL OR table_name = $3::citext) AND ($4 IS NULL OR column_name = $4::citext) ORDER BY table_name, ordinal_position $$;
CREATE OR REPLACE FUNCTION sys.sp_indexes_managed(text, text, text, text)
  RETURNS TABLE (constraint_catalog citext, constraint_schema citext, constraint_name citext, table_catalog citext, table_schema citext,
    table_name citext, index_name citext, type_desc citext)
  LANGUAGE sql STABLE AS $$ SELECT DISTINCT constraint_catalog, constraint_schema, constraint_name, table_catalog, table_schema,
    table_name, index_name, type_desc FROM information_schema_tsql.index_columns
  WHERE ($3 IS NULL OR table_name = $3::citext) AND ($4 IS NULL OR index_name = $4::citext) $$;
CREATE OR REPLACE FUNCTION sys.sp_indexcolumns_managed(text, text, text, text, text) RETURNS SETOF information_schema_tsql.index_columns
  LANGUAGE sql STABLE AS $$ SELECT * FROM information_schema_tsql.index_columns
  WHERE ($3 IS NULL OR table_name = $3::citext) AND ($4 IS NULL OR index_name = $4::citext) AND ($5 IS NULL OR column_name = $5::citext) $$;
";

        // The names of tables and columns as they were written when made (see Statement.Comments).
        public const string Names = @"
SELECT d FROM (SELECT obj_description(c.oid, 'pg_class') AS d FROM pg_class c WHERE c.relnamespace = 'public'::regnamespace
  UNION ALL SELECT col_description(a.attrelid, a.attnum) FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
  WHERE c.relnamespace = 'public'::regnamespace AND a.attnum > 0) names WHERE d IS NOT NULL";
    }
}
