/*
  EvteLin ERP - replication (ReplicateForm.cs): each change to a table whose keys come from
  gen_pk (the tables with a generator GEN_<TABLE>) is logged in rep$log as the statement that
  repeats it, with this database's client_number. An insert or update is logged as
  "insert into t (...) values (...)" with sql_type 1, which ReplicateForm runs as
  "update or insert into ..." (matching the primary key pk); a delete as
  "delete from t where pk = ..." with sql_type 0, run as it is. Changes made by the user REPL,
  under whom ReplicateForm replays the other database's rows, are not logged again.
  REPL gets all rights on every table (and on rep$text, which the triggers call).
*/

set term ^ ;

/* A value as an SQL literal: 'text' with its quotes doubled, or null. */
create or alter function rep$text (v varchar(8000)) returns varchar(8000)
as
begin
  return coalesce('''' || replace(v, '''', '''''') || '''', 'null');
end^

grant execute on function rep$text to REPL^
commit^   /* before the triggers that call it are made */

execute block
as
declare variable t varchar(63);
declare variable f varchar(63);
declare variable cols varchar(8000);
declare variable vals varchar(8000);
begin
  for select trim(rdb$relation_name) from rdb$relations
       where rdb$system_flag = 0 and rdb$view_blr is null
        into :t do
  begin
    execute statement 'grant all on "' || t || '" to REPL';
    if (exists(select 1 from rdb$generators where rdb$generator_name = 'GEN_' || :t)) then
    begin
      cols = '';
      vals = '';
      for select trim(rdb$field_name) from rdb$relation_fields
           where rdb$relation_name = :t order by rdb$field_position
            into :f do
      begin
        cols = cols || ', "' || f || '"';
        vals = vals || ' || '', '' || rep$text(new."' || f || '")';
      end
      cols = substring(cols from 3);
      vals = substring(vals from 13);
      execute statement
        'create trigger "REP$' || t || '" for "' || t || '" after insert or update or delete position 32000 as ' ||
        'declare variable klient bigint; ' ||
        'begin ' ||
        '  if (current_user <> ''REPL'') then ' ||
        '  begin ' ||
        '    select client_number from rep$system_info where pk = 1 into :klient; ' ||
        '    if (deleting) then ' ||
        '      insert into rep$log (tablica_ime, client_number, sql_type, sql_query) ' ||
        '      values (''' || t || ''', :klient, 0, ''delete from ' || t || ' where pk = '' || old.pk); ' ||
        '    else ' ||
        '      insert into rep$log (tablica_ime, client_number, sql_type, sql_query) ' ||
        '      values (''' || t || ''', :klient, 1, ''insert into ' || t || ' (' || cols || ') values ('' || ' ||
                vals || ' || '')''); ' ||
        '  end ' ||
        'end';
    end
  end
end^

set term ; ^
